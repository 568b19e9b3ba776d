namespace Lorvalor.Client.Setup.ViewModel
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using Lorvalor.Client.Setup.Model.Settings;

    /// <summary>
    /// The languages to choose from and the change of language, for every screen and control.
    /// </summary>
    internal static class LanguageChanger
    {
        /// <summary>
        /// The cultures that CultureInfoToFlagConverter has flags for.
        /// </summary>
        public static readonly IReadOnlyList<CultureInfo> LANGUAGES =
            new[] { "cs-CZ", "de-DE", "en-GB", "en-US", "ru-RU", "sk-SK" }.Select(name => new CultureInfo(name)).ToList();

        /// <summary>
        /// Saves the language into the basic settings and builds the window again in it.
        /// </summary>
        public static void ChangeLanguage(CultureInfo language)
        {
            SettingsManager.Instance.BasicSettings.Language = language;
            SettingsManager.Instance.SaveBasicSettings();
            Thread.CurrentThread.CurrentUICulture = language;
            ((App)Application.Current).ReloadApp();
        }
    }
}
