/*
 * View-model hooks that run before and after a screen appears or disappears, each given the
 * NavigationDirection. ValidateFormAsync returns a plain Task and passes its result through the
 * bool callback.
 */
using System.Threading.Tasks;
using Lorvalor.Client.Setup.Enums;

namespace Lorvalor.Client.Setup.Interfaces
{
    public interface IScreenViewModel
    {
        void BeforeAppearence(NavigationDirection direction);
        void AfterAppearence(NavigationDirection direction);

        void BeforeDisappearence(NavigationDirection direction);
        void AfterDisappearence(NavigationDirection direction);

        Task ValidateFormAsync(System.Action<bool> callback);
    }
}
