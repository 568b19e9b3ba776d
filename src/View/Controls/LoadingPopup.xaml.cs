/*
 * A progress pop-up whose buttons follow Status and CancelAction. Each of these setters calls
 * UpdateButtons, so the buttons change as soon as either one is assigned. The buttons only invoke
 * the Close and Cancel actions, which the caller sets.
 */
namespace Lorvalor.Client.Setup.View.Controls
{
    using System;
    using System.Windows;
    using Lorvalor.Client.Setup.Enums;
    using Lorvalor.Client.Setup.Interfaces;

    /// <summary>
    /// Progress pop-up: cancel while running (when cancelling is possible), close once it has
    /// failed or succeeded.
    /// </summary>
    public partial class LoadingPopup : ILoadingPopup
    {
        private PopupStatus _status;

        private Action _cancelAction;

        public LoadingPopup()
        {
            InitializeComponent();
            // Sets the buttons for the default state, after InitializeComponent has created them.
            UpdateButtons();
        }

        public PopupStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;
                UpdateButtons();
            }
        }

        public Action CancelAction
        {
            get { return _cancelAction; }
            set
            {
                _cancelAction = value;
                UpdateButtons();
            }
        }

        public Action CloseAction { get; set; }

        public void Reset()
        {
            SetHeading(null);
            SetDescription(null);
            CloseAction = null;
            CancelAction = null;
            // Status is set last, so the buttons end in the running state with no Cancel button.
            Status = PopupStatus.Default;
        }

        private void UpdateButtons()
        {
            // Default with a cancel action shows Cancel only; Default without one shows neither
            // button; any other status, such as Fail, shows Close only.
            bool running = _status == PopupStatus.Default;
            CancelButton.Visibility = running && _cancelAction != null ? Visibility.Visible : Visibility.Collapsed;
            CloseButton.Visibility = running ? Visibility.Collapsed : Visibility.Visible;
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            CancelAction?.Invoke();
        }

        private void Close_OnClick(object sender, RoutedEventArgs e)
        {
            CloseAction?.Invoke();
        }
    }
}
