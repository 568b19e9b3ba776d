namespace Lorvalor.Client.Setup.View.Screens.Setup
{
    /// <summary>
    /// Registration of this device in an organization.
    /// </summary>
    public partial class ActivationScreen
    {
        public ActivationScreen()
        {
            InitializeComponent();
        }
    }
}
