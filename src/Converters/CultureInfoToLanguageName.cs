/*
 * Looks up a culture's language name in the application's localized resources and returns it with
 * only its first letter upper case. The converter parameter "en" picks the English name instead of
 * the native one.
 */
namespace Lorvalor.Client.Setup.Converters
{
    using System;
    using System.Globalization;
    using System.Resources;
    using System.Windows.Data;
    using Lorvalor.Client.Setup.Properties;

    public class CultureInfoToLanguageName : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var cultureInfo = value as CultureInfo;
            if (cultureInfo == null)
            {
                return value;
            }

            // get name of language from Resources and make first character uppercase!
            ResourceManager resourceManager = Resources.ResourceManager;
            // The parameter is compared case-insensitively; a null or non-string parameter selects
            // the native-name key.
            var strParam = parameter as string;
            string languageName;
            if (strParam?.ToLowerInvariant() == "en")
            {
                // The lookup uses the bound culture rather than the binding's culture, so each
                // item shows its own language. A missing entry becomes an empty string.
                languageName = resourceManager.GetString("LanguageNameEn", cultureInfo) ?? string.Empty;
            }
            else
            {
                languageName = resourceManager.GetString("LanguageName", cultureInfo) ?? string.Empty;
            }

            return FirstCaps(languageName, cultureInfo);
        }

        private static string FirstCaps(string languageName, CultureInfo ci)
        {
            // Blank names are returned as they are, since Substring(0, 1) would fail on an empty
            // string.
            if (string.IsNullOrWhiteSpace(languageName))
            {
                return languageName;
            }

            // Lowercasing first with the item's culture turns for example "DEUTSCH" into
            // "Deutsch".
            languageName = languageName.ToLower(ci);
            return languageName.Substring(0, 1).ToUpper(ci) + languageName.Substring(1);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
