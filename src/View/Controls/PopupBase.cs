/*
 * Base control of the pop-ups. Heading and description are dependency properties, so XAML can bind
 * to them, and visibility and the enabled state change through the small Show, Hide, Enable and
 * Disable methods that ScreenManager and the pop-ups call.
 */
namespace Lorvalor.Client.Setup.View.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Base of the pop-ups: heading and description, shown and enabled on demand.
    /// </summary>
    public class PopupBase : UserControl
    {
        /// <summary>
        /// Registered without metadata, so the default value is null.
        /// </summary>
        public static readonly DependencyProperty HeadingProperty = DependencyProperty.Register(nameof(Heading), typeof(string), typeof(PopupBase));

        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register(nameof(Description), typeof(string), typeof(PopupBase));

        public PopupBase()
        {
            // A pop-up starts collapsed and takes no layout space until Show.
            Visibility = Visibility.Collapsed;
        }

        public string Heading
        {
            get { return (string)GetValue(HeadingProperty); }
            set { SetValue(HeadingProperty, value); }
        }

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        public void SetHeading(string heading) => Heading = heading;

        public void SetDescription(string description) => Description = description;

        public void Show() => Visibility = Visibility.Visible;

        public void Hide() => Visibility = Visibility.Collapsed;

        /// <summary>
        /// ScreenManager enables the pop-up each time it shows it.
        /// </summary>
        public void Enable() => IsEnabled = true;

        public void Disable() => IsEnabled = false;
    }
}
