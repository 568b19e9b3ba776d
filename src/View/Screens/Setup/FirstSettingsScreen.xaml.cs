namespace Lorvalor.Client.Setup.View.Screens.Setup
{
    /// <summary>
    /// Choice of the language.
    /// </summary>
    public partial class FirstSettingsScreen
    {
        public FirstSettingsScreen()
        {
            InitializeComponent();
        }
    }
}
