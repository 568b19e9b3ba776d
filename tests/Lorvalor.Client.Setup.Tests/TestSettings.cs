using System;
using System.Collections.Generic;
using System.IO;
using Lorvalor.Client.Common.Interfaces;
using Lorvalor.Client.Common.Types.Modern;
using Lorvalor.Client.Setup.Model.Settings;

namespace Lorvalor.Client.Setup.Tests
{
    /// <summary>
    /// Temporary folders, a logger that keeps the errors, and the one settings manager of the
    /// test run, initialized as App does it but on a temporary folder.
    /// </summary>
    internal class TestSettings : INiceLogger
    {
        private static readonly Lazy<SettingsManager> MANAGER = new Lazy<SettingsManager>(() =>
        {
            string folder = NewFolder();
            SettingsManager manager = SettingsManager.Initialize(
                (FilePath)Path.Combine(folder, "client_settings.xml"),
                (FilePath)Path.Combine(folder, "settings.json"),
                null);
            manager.LoadBasicSettings();
            return manager;
        });

        public static SettingsManager Manager => MANAGER.Value;

        public List<Exception> Errors { get; } = new List<Exception>();

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "lorvalor-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public void Error(Type source, Exception exception)
        {
            Errors.Add(exception);
        }
    }
}
