namespace Lorvalor.Client.Setup.View.Screens.Setup
{
    /// <summary>
    /// Requirements of the device and how this device meets them.
    /// </summary>
    public partial class DependencyCheckScreen
    {
        public DependencyCheckScreen()
        {
            InitializeComponent();
        }
    }
}
