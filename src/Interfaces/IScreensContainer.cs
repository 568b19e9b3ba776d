/*
 * Screen host contract that holds the screens animated from and to, forward and backward
 * transition storyboards, popup show and hide storyboards, and the loading and confirm popups.
 */
using System.Windows.Media.Animation;
using Lorvalor.Client.Setup.View.Screens.Setup;

namespace Lorvalor.Client.Setup.Interfaces
{
    public interface IScreensContainer
    {
        ScreenBase AnimateFromScreen { get; set; }
        ScreenBase AnimateToScreen { get; set; }
        Storyboard ForwardAnimationStoryboard { get; }
        Storyboard BackwardAnimationStoryboard { get; }
        Storyboard PopupShowStoryboard { get; }
        Storyboard PopupHideStoryboard { get; }

        ILoadingPopup LoadingPopup { get; }
        IConfirmPopup ConfirmPopup { get; }
    }
}
