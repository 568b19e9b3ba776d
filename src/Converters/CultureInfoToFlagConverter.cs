/*
 * Maps a bound CultureInfo to a newly created flag element for the languages listed in a static
 * table. Any other value passes through unchanged, so the binding still shows something, and
 * converting back throws.
 */
namespace Lorvalor.Client.Setup.Converters
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Data;
    using Lorvalor.Client.Setup.Assets.Flags;

    public class CultureInfoToFlagConverter : IValueConverter
    {
        /// <summary>
        /// The keys compare by culture, not by reference, so a separately created new
        /// CultureInfo("de-DE") still finds the de-DE entry. Any culture not listed here, for
        /// example fr-FR, falls through to the pass-through return.
        /// </summary>
        private static readonly Dictionary<CultureInfo, Type> FLAGS = new Dictionary<CultureInfo, Type>
                                                                      {
                                                                          { new CultureInfo("cs-CZ"), typeof(csCZ) },
                                                                          { new CultureInfo("de-DE"), typeof(deDE) },
                                                                          { new CultureInfo("en-GB"), typeof(enGB) },
                                                                          { new CultureInfo("en-US"), typeof(enUS) },
                                                                          { new CultureInfo("ru-RU"), typeof(ruRU) },
                                                                          { new CultureInfo("sk-SK"), typeof(skSK) },
                                                                      };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var cultureInfo = value as CultureInfo;
            if (cultureInfo == null)
            {
                return value;
            }

            if (FLAGS.ContainsKey(cultureInfo))
            {
                // A new element is created on every call, because a WPF element can have only one
                // parent, so a single shared flag could not be shown in two places at once.
                return Activator.CreateInstance(FLAGS[cultureInfo]);
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
