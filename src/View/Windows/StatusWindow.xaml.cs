using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lorvalor.Client.Setup.Enums;
using Lorvalor.Client.Setup.Interfaces;
using Lorvalor.Client.Setup.Model;
using Lorvalor.Client.Setup.ViewModel.Controls;
using Lorvalor.Client.Setup.ViewModel.Setup;
using Lorvalor.Client.Setup.ViewModel.Status;
using StatusWindowController = Lorvalor.Client.Setup.ViewModel.StatusWindowController;

namespace Lorvalor.Client.Setup.View.Windows
{
    public partial class StatusWindow
    {
        private readonly ScreenManager _screenManager;

        public StatusWindow()
        {
            InitializeComponent();

            this.WindowController = new StatusWindowController(this);
            this.DataContext = this.WindowController;

            // Get screens from UI
            _screenManager = new ScreenManager();
            // The screen list follows the order of the children in ScreensContainer in the XAML,
            // so reordering those elements changes the order in which the screens show up.
            _screenManager.Initialize(this.WindowController, GetScreensListFromUi());

            // Every screen starts hidden and disabled; the dashboard only becomes visible once the
            // Loaded handler navigates to it.
            _screenManager.HideAllScreens();
            _screenManager.DisableAllScreens();

            ActionScreen.DataContext = new ActionScreenViewModel(_screenManager);

            DashboardMenuScreen.DataContext = new DashboardMenuScreenViewModel(null);
            FirstSettingsScreen.DataContext = new FirstSettingsScreenViewModel(null);

            LanguageSwitch.DataContext = new LanguageSwitchViewModel(_screenManager, false);
            
        }
        public StatusWindowController WindowController { get; set; }

        /// <summary>
        ///     Reads all the screens from the screen container and returns a list of it, to be used in screen manager. NOTICE the
        ///     order they are defined in the ui that will be the order they show up in.
        /// </summary>
        /// <returns>List of IScreen</returns>
        private List<IScreen> GetScreensListFromUi()
        {
            var returnScreens = new List<IScreen>();
            foreach (var child in this.ScreensContainer.Children)
            {
                // Children that do not implement IScreen are skipped, so the list can be shorter
                // than the container's children.
                var screen = child as IScreen;
                if (screen != null)
                {
                    returnScreens.Add(screen);
                }
            }

            return returnScreens;
        }

        /// <summary>
        ///     Loads the status window and navigates to the dashboard screen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StatusWindow_OnLoaded(object sender, RoutedEventArgs e)
        {

            // NavigationDirection.None is used for the first screen because there is no previous
            // screen to move away from.
            _screenManager.Navigate(DashboardMenuScreen, NavigationDirection.None);
        }

        private void Menu_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var listbox = sender as ListBox;
            var selectedItem = listbox?.SelectedItem as ListBoxItem;
            var tag = selectedItem?.Tag as string;
            // An item with no string Tag does nothing.
            if (tag == null)
            {
                return;
            }

            // Each tag must match a screen's x:Name exactly; any other tag falls through without
            // navigating.
            switch (tag)
            {
                case "DashboardMenuScreen":
                    _screenManager?.Navigate(this.DashboardMenuScreen, NavigationDirection.Forward);
                    break;

                case "ActionScreen":
                    _screenManager?.Navigate(this.ActionScreen, NavigationDirection.Forward);
                    break;

                case "FirstSettingsScreen":
                    _screenManager?.Navigate(this.FirstSettingsScreen, NavigationDirection.Forward);
                    break;
            }
        }

        /// <summary>
        /// Closes the window when the user clicks the close button.
        /// </summary>
        /// <param name="sender">
        /// </param>
        /// <param name="e">
        /// </param>
        private void Close_OnClick(object sender, RoutedEventArgs e)
        {
            Dispatcher.Invoke(new Action(Close));
        }
    }
}
