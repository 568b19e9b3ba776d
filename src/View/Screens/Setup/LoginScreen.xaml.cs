namespace Lorvalor.Client.Setup.View.Screens.Setup
{
    using System.Windows;
    using System.Windows.Controls;
    using Lorvalor.Client.Setup.ViewModel.Setup;

    /// <summary>
    /// Login of the admin; the password box can't be bound, so its password is handed on here.
    /// </summary>
    public partial class LoginScreen
    {
        public LoginScreen()
        {
            InitializeComponent();
        }

        private void Password_OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            ((LoginScreenViewModel)DataContext).Password = ((PasswordBox)sender).Password;
        }
    }
}
