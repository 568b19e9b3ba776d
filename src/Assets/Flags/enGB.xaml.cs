namespace Lorvalor.Client.Setup.Assets.Flags
{
    /// <summary>
    /// Interaction logic for enGB.xaml
    /// </summary>
    public partial class enGB
    {
        /// <summary>
        /// Needs a public parameterless constructor because CultureInfoToFlagConverter creates it
        /// through Activator.
        /// </summary>
        public enGB()
        {
            InitializeComponent();
        }
    }
}
