/*
 * Keeps an ordered list of screens and one current screen. Navigate runs the view-model hooks
 * around the swap, starts the storyboard for the direction and raises Navigated with first/last
 * flags. NavigateNext and NavigateBack pick the neighbour by list index; Next moves only after the
 * current form validates. Pop-ups are shared instances of the container: showing one disables
 * every screen, and hiding one re-enables only the current screen. Initialize must run before any
 * other call.
 */
namespace Lorvalor.Client.Setup.Model
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media.Animation;
    using Lorvalor.Client.Setup.Enums;
    using Lorvalor.Client.Setup.Interfaces;
    using Lorvalor.Client.Setup.Model.EventArgs;
    using Lorvalor.Client.Setup.View.Screens.Setup;

    /// <summary>
    /// Moves between the screens of a window, in the order of its list, and shows its pop-ups!
    /// </summary>
    internal class ScreenManager
    {
        private IScreensContainer _container;

        private List<IScreen> _screens;

        /// <summary>
        /// Null until the first Navigate, so the hooks and calls on the old screen are
        /// null-conditional.
        /// </summary>
        private IScreen _currentScreen;

        /// <summary>
        /// Raised after each navigation, with the positions of the old and the new screen.
        /// </summary>
        public event EventHandler<NavigationEventArgs> Navigated;

        public void Initialize(IScreensContainer container, List<IScreen> screens)
        {
            _container = container;
            _screens = screens;
        }

        public void HideAllScreens()
        {
            _screens.ForEach(screen => screen.Hide());
        }

        public void DisableAllScreens()
        {
            _screens.ForEach(screen => screen.DisableInput());
        }

        /// <summary>
        /// Navigating to the screen already shown returns at once, with no hooks, no animation and
        /// no Navigated event.
        /// </summary>
        public void Navigate(IScreen screen, NavigationDirection direction)
        {
            IScreen oldScreen = _currentScreen;
            if (screen == oldScreen)
            {
                return;
            }

            oldScreen?.ViewModel?.BeforeDisappearence(direction);
            screen.ViewModel?.BeforeAppearence(direction);

            _container.AnimateFromScreen = oldScreen as ScreenBase;
            _container.AnimateToScreen = screen as ScreenBase;

            oldScreen?.DisableInput();
            oldScreen?.Hide();
            screen.Show();
            screen.EnableInput();
            _currentScreen = screen;

            // NavigationDirection.None, as on the window's first navigation, picks no storyboard,
            // so the new screen appears without animation.
            Storyboard storyboard = direction == NavigationDirection.Forward ? _container.ForwardAnimationStoryboard
                : direction == NavigationDirection.Backward ? _container.BackwardAnimationStoryboard : null;
            storyboard?.Begin(_container.AnimateToScreen);

            oldScreen?.ViewModel?.AfterDisappearence(direction);
            screen.ViewModel?.AfterAppearence(direction);

            var args = new NavigationEventArgs { Direction = direction };
            SetPosition(args.Old, oldScreen);
            SetPosition(args.New, screen);
            Navigated?.Invoke(this, args);
        }

        /// <summary>
        /// Goes to the next screen once the current one validates; on the last screen the
        /// finish action runs instead.
        /// </summary>
        public void NavigateNext(Action finish)
        {
            // The screen is captured now because validation may finish later; its index, not the
            // index of a screen shown in the meantime, picks the next one.
            IScreen screen = _currentScreen;
            screen.ViewModel.ValidateFormAsync(valid =>
            {
                if (!valid)
                {
                    return;
                }

                int index = _screens.IndexOf(screen);
                // With six screens, index 5 is the last, so finish runs instead of a navigation.
                if (index == _screens.Count - 1)
                {
                    finish();
                }
                else
                {
                    Navigate(_screens[index + 1], NavigationDirection.Forward);
                }
            });
        }

        public void NavigateBack()
        {
            // Index 0 (the first screen) or -1 (no current screen) leaves the navigation as it is.
            int index = _screens.IndexOf(_currentScreen);
            if (index > 0)
            {
                Navigate(_screens[index - 1], NavigationDirection.Backward);
            }
        }

        /// <summary>
        /// Shows the loading pop-up; its close button hides it again.
        /// </summary>
        public ILoadingPopup ShowLoading(string heading, string description)
        {
            ILoadingPopup popup = _container.LoadingPopup;
            // The pop-up is one shared instance, so Reset clears the heading, text and actions of
            // its previous use.
            popup.Reset();
            popup.SetHeading(heading);
            popup.SetDescription(description);
            popup.CloseAction = () => HidePopup(popup);
            ShowPopup(popup);
            return popup;
        }

        /// <summary>
        /// Asks a yes/no question; yes runs the action, both answers hide the pop-up.
        /// </summary>
        public void Confirm(string heading, string description, Action yesAction)
        {
            IConfirmPopup popup = _container.ConfirmPopup;
            popup.Reset();
            popup.SetHeading(heading);
            popup.SetDescription(description);
            // Hiding first means that a pop-up shown by the action keeps the screens disabled; the
            // reverse order would re-enable the current screen under it.
            popup.SetYesCallback(() =>
            {
                HidePopup(popup);
                yesAction();
            });
            popup.SetNoCallback(() => HidePopup(popup));
            ShowPopup(popup);
        }

        /// <summary>
        /// Re-enables only the current screen; the others stay disabled from ShowPopup or from the
        /// initial DisableAllScreens.
        /// </summary>
        public void HidePopup(IPopup popup)
        {
            popup.Hide();
            BeginPopupStoryboard(_container.PopupHideStoryboard, popup);
            _currentScreen?.EnableInput();
        }

        private void ShowPopup(IPopup popup)
        {
            // Every screen is disabled so that only the pop-up takes input while it shows.
            DisableAllScreens();
            popup.Enable();
            popup.Show();
            BeginPopupStoryboard(_container.PopupShowStoryboard, popup);
        }

        /// <summary>
        /// The pop-up storyboards name the window's overlay, so they run in the window's scope.
        /// </summary>
        private static void BeginPopupStoryboard(Storyboard storyboard, IPopup popup)
        {
            // The pop-up must be a DependencyObject, or the cast throws InvalidCastException.
            storyboard?.Begin(Window.GetWindow((DependencyObject)popup));
        }

        private void SetPosition(NavigationEventArgs.ScreenInfo info, IScreen screen)
        {
            // A screen not in the list, or the null old screen of the first navigation, gives -1,
            // so both flags stay false; the index check stops an empty list (Count - 1 = -1) from
            // marking -1 as last.
            int index = _screens.IndexOf(screen);
            info.IsFirst = index == 0;
            info.IsLast = index >= 0 && index == _screens.Count - 1;
        }
    }
}
