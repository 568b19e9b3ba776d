/*
 * Screen contract exposing its view model, show and hide, and input enable and disable.
 */
namespace Lorvalor.Client.Setup.Interfaces
{
    public interface IScreen
    {
        IScreenViewModel ViewModel { get; }

        void Show();
        void Hide();

        void DisableInput();
        void EnableInput();
    }
}
