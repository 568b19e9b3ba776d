/*
 * A yes/no pop-up whose two buttons each hide it and then run the callback set for that answer;
 * Reset clears the text and both callbacks before each reuse.
 */
namespace Lorvalor.Client.Setup.View.Controls
{
    using System;
    using System.Windows;
    using Lorvalor.Client.Setup.Interfaces;

    /// <summary>
    /// Yes/no pop-up: an answer hides it and runs that answer's callback.
    /// </summary>
    public partial class ConfirmPopup : IConfirmPopup
    {
        private Action _yesCallback;

        private Action _noCallback;

        public ConfirmPopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Without this, a reused pop-up would still run the callbacks of the previous question.
        /// </summary>
        public void Reset()
        {
            SetHeading(null);
            SetDescription(null);
            _yesCallback = null;
            _noCallback = null;
        }

        public void SetYesCallback(Action yesCallback)
        {
            _yesCallback = yesCallback;
        }

        public void SetNoCallback(Action noCallback)
        {
            _noCallback = noCallback;
        }

        private void Yes_OnClick(object sender, RoutedEventArgs e)
        {
            // A null callback, as after Reset, leaves only the hide.
            Hide();
            _yesCallback?.Invoke();
        }

        private void No_OnClick(object sender, RoutedEventArgs e)
        {
            Hide();
            _noCallback?.Invoke();
        }
    }
}
