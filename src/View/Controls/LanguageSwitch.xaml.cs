namespace Lorvalor.Client.Setup.View.Controls
{
    /// <summary>
    /// A flag button for each language; the view model is the data context.
    /// </summary>
    public partial class LanguageSwitch
    {
        public LanguageSwitch()
        {
            InitializeComponent();
        }
    }
}
