/*
 * Base popup contract for resetting, showing or hiding, and enabling or disabling.
 */
using System.Windows;

namespace Lorvalor.Client.Setup.Interfaces
{
    public interface IPopup
    {
        void Reset();
        void Show();
        void Hide();
        void Enable();
        void Disable();
    }
}
