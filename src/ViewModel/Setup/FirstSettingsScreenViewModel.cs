/*
 * Offers the fixed language list from LanguageChanger and preselects the language stored in the
 * basic settings. The apply command switches the application to whichever language is selected at
 * that moment.
 */
namespace Lorvalor.Client.Setup.ViewModel.Setup
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Input;
    using Lorvalor.Client.Setup.Model;
    using Lorvalor.Client.Setup.Model.Settings;
    using Lorvalor.Client.Setup.ViewModel.Commands;

    /// <summary>
    /// Choice of the language: the current one is selected, apply switches to the selected one.
    /// </summary>
    internal class FirstSettingsScreenViewModel : ScreenViewModelBase
    {
        public FirstSettingsScreenViewModel(ScreenManager owner)
            : base(owner)
        {
            // The match uses CultureInfo.Equals rather than reference identity. If the stored
            // language isn't in the list, nothing is selected.
            SelectedLanguage = Languages.FirstOrDefault(language => language.Equals(SettingsManager.Instance.BasicSettings.Language));
            ApplyCommand = new RelayCommand(parameter => Apply());
        }

        public IReadOnlyList<CultureInfo> Languages => LanguageChanger.LANGUAGES;

        /// <summary>
        /// This is a plain property that raises no change notification.
        /// </summary>
        public CultureInfo SelectedLanguage { get; set; }

        public ICommand ApplyCommand { get; }

        private void Apply()
        {
            // SelectedLanguage is null when nothing was preselected and the user picked nothing;
            // Apply then does nothing.
            if (SelectedLanguage != null)
            {
                LanguageChanger.ChangeLanguage(SelectedLanguage);
            }
        }
    }
}
