namespace Lorvalor.Client.Setup.Assets.Flags
{
    /// <summary>
    /// Interaction logic for deDE.xaml
    /// </summary>
    public partial class deDE
    {
        /// <summary>
        /// Created through Activator by CultureInfoToFlagConverter, so it needs a public
        /// parameterless constructor.
        /// </summary>
        public deDE()
        {
            InitializeComponent();
        }
    }
}
