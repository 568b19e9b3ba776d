namespace Lorvalor.Client.Setup.Model.Settings
{
    using System;
    using System.IO;
    using Lorvalor.Client.Common.Interfaces;
    using Lorvalor.Client.Common.Types.Modern;
    using Newtonsoft.Json;

    /// <summary>
    /// Reads complete settings from the json file!
    /// </summary>
    internal class CompleteSettingsSerializer
    {
        private readonly INiceLogger _logger;

        public CompleteSettingsSerializer(INiceLogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Loads complete settings; a missing or unreadable file gives a default instance!
        /// </summary>
        public CompleteSettings Load(FilePath path)
        {
            try
            {
                if (File.Exists((string)path))
                {
                    return JsonConvert.DeserializeObject<CompleteSettings>(File.ReadAllText((string)path)) ?? new CompleteSettings();
                }
            }
            catch (Exception ex)
            {
                _logger?.Error(typeof(CompleteSettingsSerializer), ex);
            }

            return new CompleteSettings();
        }
    }
}
