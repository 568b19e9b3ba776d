/*
 * Turns an organization's nesting level into a left margin of 15 units per level, so tree items
 * indent, and turns a margin back into a level.
 */
namespace Lorvalor.Client.Setup.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    public class OrganizationLevelToMargin : IValueConverter
    {
        private const int INDENTATION_PER_LEVEL = 15;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var orgLevel = value as int?;
            if (!orgLevel.HasValue)
            {
                return value;
            }

            // Level 2 gives Thickness(30,0,0,0); a value that is not an int passes through
            // unchanged.
            return new Thickness(INDENTATION_PER_LEVEL * orgLevel.Value, 0, 0, 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var thickness = value as Thickness?;
            if (!thickness.HasValue)
            {
                return value;
            }

            // Left is a double, so 30 gives 2.0 and 20 gives about 1.33 rather than a whole level.
            return thickness.Value.Left / INDENTATION_PER_LEVEL;
        }
    }
}
