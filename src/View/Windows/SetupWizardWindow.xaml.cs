/*
 * Builds the setup wizard: a ScreenManager over the IScreen children of ScreensContainer, in their
 * order, with one view model per screen. The first screen is shown once the window has loaded.
 * Back and Next go through the manager, and its Navigated event sets the Back button and the
 * Next/Finish label. Next on the last screen closes the window once the form validates.
 */
using System.Linq;
using System.Windows;
using Lorvalor.Client.Setup.Enums;
using Lorvalor.Client.Setup.Interfaces;
using Lorvalor.Client.Setup.Model;
using Lorvalor.Client.Setup.Model.ApplicationArguments;
using Lorvalor.Client.Setup.Model.EventArgs;
using Lorvalor.Client.Setup.Model.State;
using Lorvalor.Client.Setup.ViewModel;
using Lorvalor.Client.Setup.ViewModel.Controls;
using Lorvalor.Client.Setup.ViewModel.Setup;

namespace Lorvalor.Client.Setup.View.Windows
{
    /// <summary>
    /// Setup wizard: the screens in the order of ScreensContainer, walked with Back and Next;
    /// Finish on the last screen closes the window.
    /// </summary>
    public partial class SetupWizardWindow
    {
        private readonly ScreenManager _screenManager;

        public SetupWizardWindow(ApplicationArguments args)
        {
            InitializeComponent();

            // The controller is both the data context and the container from which the manager
            // reads its storyboards and pop-ups.
            this.WindowController = new StatusWindowController(this);
            this.DataContext = this.WindowController;

            _screenManager = new ScreenManager();
            _screenManager.Initialize(this.WindowController, this.ScreensContainer.Children.OfType<IScreen>().ToList());
            // Every screen starts hidden and disabled; the first Navigate shows and enables one of
            // them.
            _screenManager.HideAllScreens();
            _screenManager.DisableAllScreens();
            // Subscribed before Loaded, so the first navigation already sets the buttons.
            _screenManager.Navigated += ScreenManager_OnNavigated;

            // The login screen keeps the admin and the device, the activation screen reads them.
            var appState = new AppState();
            FirstSettingsScreen.DataContext = new FirstSettingsScreenViewModel(_screenManager);
            WelcomeScreen.DataContext = new WelcomeScreenViewModel(_screenManager);
            TermsOfUseScreen.DataContext = new TermsOfUseScreenViewModel(args, _screenManager);
            DependencyCheckScreen.DataContext = new DependencyCheckScreenViewModel(_screenManager);
            LoginScreen.DataContext = new LoginScreenViewModel(appState, _screenManager);
            ActivationScreen.DataContext = new ActivationScreenViewModel(appState, _screenManager);

            // True makes each language change ask for confirmation first.
            LanguageSwitch.DataContext = new LanguageSwitchViewModel(_screenManager, true);
        }

        public StatusWindowController WindowController { get; set; }

        private void SetupWizardWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            _screenManager.Navigate(FirstSettingsScreen, NavigationDirection.None);
        }

        private void ScreenManager_OnNavigated(object sender, NavigationEventArgs e)
        {
            // Hidden, not Collapsed, keeps the button's layout space.
            ButtonBack.Visibility = e.New.IsFirst ? Visibility.Hidden : Visibility.Visible;
            ButtonNext.Content = e.New.IsLast ? Properties.Resources.ButtonFinish : Properties.Resources.ButtonNext;
        }

        private void Back_OnClick(object sender, RoutedEventArgs e)
        {
            _screenManager.NavigateBack();
        }

        private void Next_OnClick(object sender, RoutedEventArgs e)
        {
            // Close is the finish action, and it runs only when the last screen validates.
            _screenManager.NavigateNext(Close);
        }
    }
}
