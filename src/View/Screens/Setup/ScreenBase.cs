namespace Lorvalor.Client.Setup.View.Screens.Setup
{
    using System.Windows;
    using System.Windows.Controls;
    using Lorvalor.Client.Setup.Interfaces;

    /// <summary>
    /// Base of every screen; its view model is the data context.
    /// </summary>
    public class ScreenBase : UserControl, IScreen
    {
        public IScreenViewModel ViewModel => DataContext as IScreenViewModel;

        public void Show() => Visibility = Visibility.Visible;

        public void Hide() => Visibility = Visibility.Collapsed;

        public void DisableInput() => IsEnabled = false;

        public void EnableInput() => IsEnabled = true;
    }
}
