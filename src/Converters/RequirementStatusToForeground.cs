namespace Lorvalor.Client.Setup.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;
    using Lorvalor.Client.Setup.Enums;

    /// <summary>
    /// Converts enum of type RequirementStatus into foreground color somehow describing whether
    /// everything is ok, there is some problem or status is undefined!
    /// </summary>
    public class RequirementStatusToForeground : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is DeviceRequirementStatus))
            {
                return value;
            }

            var requirementStatus = (DeviceRequirementStatus)value;
            // Looks for a resource named like "DeviceRequirementStatusOk". If none exists, the
            // "Foreground" brush is used; if neither is found, the result is null.
            string resourceKey = string.Format("{0}{1}", nameof(DeviceRequirementStatus), requirementStatus);
            return Application.Current.TryFindResource(resourceKey) as SolidColorBrush ?? Application.Current.TryFindResource("Foreground") as SolidColorBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
