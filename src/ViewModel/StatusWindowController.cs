/*
 * Fetches, once in the constructor, the four storyboards and two pop-ups that screen navigation
 * needs from the given window. Each is looked up by the name of the property it fills, so the
 * window must define resources and named elements with exactly these names. AnimateFromScreen and
 * AnimateToScreen start as null for navigation code to set.
 */
namespace Lorvalor.Client.Setup.ViewModel
{
    using System.Windows;
    using System.Windows.Media.Animation;
    using Lorvalor.Client.Setup.Interfaces;
    using Lorvalor.Client.Setup.View.Screens.Setup;

    /// <summary>
    /// Screens container of a window (the status window and the setup wizard): the storyboards
    /// come from the window's resources, the pop-ups from the window.
    /// </summary>
    public class StatusWindowController : IScreensContainer
    {
        public StatusWindowController(Window window)
        {
            // nameof ties each resource key to its property name, so renaming a property also
            // requires renaming the key in the window. FindResource throws when a key is missing.
            ForwardAnimationStoryboard = (Storyboard)window.FindResource(nameof(ForwardAnimationStoryboard));
            BackwardAnimationStoryboard = (Storyboard)window.FindResource(nameof(BackwardAnimationStoryboard));
            PopupShowStoryboard = (Storyboard)window.FindResource(nameof(PopupShowStoryboard));
            PopupHideStoryboard = (Storyboard)window.FindResource(nameof(PopupHideStoryboard));
            // FindName returns null when no element has the name, so a missing pop-up shows up
            // later as null. An element of another type fails this cast immediately.
            LoadingPopup = (ILoadingPopup)window.FindName(nameof(LoadingPopup));
            ConfirmPopup = (IConfirmPopup)window.FindName(nameof(ConfirmPopup));
        }

        public ScreenBase AnimateFromScreen { get; set; }

        public ScreenBase AnimateToScreen { get; set; }

        public Storyboard ForwardAnimationStoryboard { get; }

        public Storyboard BackwardAnimationStoryboard { get; }

        public Storyboard PopupShowStoryboard { get; }

        public Storyboard PopupHideStoryboard { get; }

        public ILoadingPopup LoadingPopup { get; }

        public IConfirmPopup ConfirmPopup { get; }
    }
}
