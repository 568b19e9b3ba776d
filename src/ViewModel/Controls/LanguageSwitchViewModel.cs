/*
 * Offers LanguageChanger.LANGUAGES to the flag buttons through one command. With askFirst set, the
 * change goes through the screen manager's confirm pop-up; otherwise it happens at once.
 */
namespace Lorvalor.Client.Setup.ViewModel.Controls
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Input;
    using Lorvalor.Client.Setup.Converters;
    using Lorvalor.Client.Setup.Model;
    using Lorvalor.Client.Setup.Properties;
    using Lorvalor.Client.Setup.ViewModel.Commands;

    /// <summary>
    /// Flag buttons that switch the language, at once or after the user confirms.
    /// </summary>
    internal class LanguageSwitchViewModel
    {
        private readonly ScreenManager _owner;

        private readonly bool _askFirst;

        public LanguageSwitchViewModel(ScreenManager owner, bool askFirst)
        {
            _owner = owner;
            _askFirst = askFirst;
            // The command parameter must be a CultureInfo, or the cast throws.
            SwitchCommand = new RelayCommand(parameter => Switch((CultureInfo)parameter));
        }

        public IReadOnlyList<CultureInfo> Languages => LanguageChanger.LANGUAGES;

        public ICommand SwitchCommand { get; }

        private void Switch(CultureInfo language)
        {
            if (!_askFirst)
            {
                LanguageChanger.ChangeLanguage(language);
                return;
            }

            // The language name is converted twice, once without a converter parameter and once
            // with "en", to fill the two placeholders of the description.
            var languageName = new CultureInfoToLanguageName();
            string description = string.Format(
                Resources.SwitchLanguage_Description,
                languageName.Convert(language, typeof(string), null, language),
                languageName.Convert(language, typeof(string), "en", language));
            // The language changes only when the user answers yes.
            _owner.Confirm(Resources.SwitchLanguage_Title, description, () => LanguageChanger.ChangeLanguage(language));
        }
    }
}
