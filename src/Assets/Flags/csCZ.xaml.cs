namespace Lorvalor.Client.Setup.Assets.Flags
{
    /// <summary>
    /// Interaction logic for csCZ.xaml
    /// </summary>
    public partial class csCZ
    {
        /// <summary>
        /// Each culture in CultureInfoToFlagConverter needs a matching flag control like this one.
        /// </summary>
        public csCZ()
        {
            InitializeComponent();
        }
    }
}
