/*
 * Popup contract that adds a heading, a description and separate callbacks for yes and no to
 * IPopup's members.
 */
using System;
using System.Windows;
using Lorvalor.Client.Setup.Enums;

namespace Lorvalor.Client.Setup.Interfaces
{
    public interface IConfirmPopup : IPopup
    {
        void SetHeading(string heading);
        void SetDescription(string description);

        void SetYesCallback(Action yesCallback);
        void SetNoCallback(Action noCallback);
    }
}
