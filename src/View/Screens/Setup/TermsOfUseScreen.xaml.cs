namespace Lorvalor.Client.Setup.View.Screens.Setup
{
    /// <summary>
    /// Agreement to the terms of use.
    /// </summary>
    public partial class TermsOfUseScreen
    {
        public TermsOfUseScreen()
        {
            InitializeComponent();
        }
    }
}
