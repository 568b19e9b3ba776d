/*
 * Loading popup contract over IPopup, with a PopupStatus, heading and description text, and
 * settable cancel and close actions.
 */
using System;
using System.Windows;
using Lorvalor.Client.Setup.Enums;

namespace Lorvalor.Client.Setup.Interfaces
{
    public interface ILoadingPopup : IPopup
    {
        PopupStatus Status { get; set; }

        Action CancelAction { get; set; }
        Action CloseAction { get; set; }

        void SetHeading(string heading);
        void SetDescription(string text);
    }
}
