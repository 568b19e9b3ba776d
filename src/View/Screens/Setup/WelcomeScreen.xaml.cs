namespace Lorvalor.Client.Setup.View.Screens.Setup
{
    /// <summary>
    /// Welcome text of the setup.
    /// </summary>
    public partial class WelcomeScreen
    {
        public WelcomeScreen()
        {
            InitializeComponent();
        }
    }
}
