namespace Lorvalor.Client.Setup.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using Lorvalor.Client.Setup.Enums;

    /// <summary>
    /// Converter from RequirementStatus enum to string representing the status to user
    /// e.g. we want to have nicely shown icons there representing each status.
    /// </summary>
    internal class RequirementStatusLocalizationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is DeviceRequirementStatus))
            {
                return value;
            }

            // Statuses not listed here show as an empty string.
            switch ((DeviceRequirementStatus)value)
            {
                case DeviceRequirementStatus.Ok: return "✔";
                case DeviceRequirementStatus.Bad: return "✖";
                case DeviceRequirementStatus.Warning: return "❗";
                case DeviceRequirementStatus.Loading: return "…";
                default:
                    return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
