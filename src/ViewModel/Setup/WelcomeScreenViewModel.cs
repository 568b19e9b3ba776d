/*
 * Welcome step that shows its text as a wizard screen through the base hooks, or prints it in a
 * console install.
 */
namespace Lorvalor.Client.Setup.ViewModel.Setup
{
    using Lorvalor.Client.Setup.Interfaces;
    using Lorvalor.Client.Setup.Model;
    using Lorvalor.Client.Setup.Properties;

    /// <summary>
    /// Welcome of the setup, in the wizard and in the console.
    /// </summary>
    internal class WelcomeScreenViewModel : ScreenViewModelBase, ISetupStep
    {
        public WelcomeScreenViewModel(ScreenManager owner)
            : base(owner)
        {
        }

        public bool ConsoleInstall()
        {
            ConsoleUtils.WriteHeading(Resources.WelcomeHeading);
            ConsoleUtils.WriteParagraph(Resources.WelcomeText);
            ConsoleUtils.WriteScreenEnd();
            // Nothing here can be refused, so the result is always true.
            return true;
        }
    }
}
