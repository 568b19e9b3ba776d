/*
 * Turns a bound boolean into the text "Processing" when it is true and into null otherwise, so a
 * binding shows the text only while the flag is set; converting back is not supported.
 */
namespace Lorvalor.Client.Setup.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Converter from boolean "Processing" string.
    /// Used in Login view when credentials are verified.
    /// </summary>
    public class BooleanToProcessingConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed bool is accepted here; null or any other type yields null, the same as
            // false.
            if (!(value is bool))
            {
                return null;
            }

            if (!(bool)value)
            {
                return null;
            }

            return "Processing";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
