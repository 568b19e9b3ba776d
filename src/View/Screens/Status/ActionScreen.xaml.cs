namespace Lorvalor.Client.Setup.View.Screens.Status
{
    /// <summary>
    /// Restart or shut down the operating system, each confirmed first.
    /// </summary>
    public partial class ActionScreen
    {
        public ActionScreen()
        {
            InitializeComponent();
        }
    }
}
