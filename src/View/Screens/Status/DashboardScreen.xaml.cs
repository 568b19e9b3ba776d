namespace Lorvalor.Client.Setup.View.Screens.Status
{
    /// <summary>
    /// Basic information about this device; the view model fills the rows.
    /// </summary>
    public partial class DashboardScreen
    {
        public DashboardScreen()
        {
            InitializeComponent();
        }
    }
}
