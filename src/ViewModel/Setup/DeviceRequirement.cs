/*
 * Holds one row of the dependency check: a title, a predicate, and the status and text to show
 * when it fails or passes. Status and Text start as the loading values and change only through
 * Check, which evaluates the predicate once per call and can be called again to recompute the row.
 */
namespace Lorvalor.Client.Setup.ViewModel.Setup
{
    using System;
    using Lorvalor.Client.Setup.Enums;
    using Lorvalor.Client.Setup.Properties;

    /// <summary>
    /// One requirement of the device: loading until checked, then ok or the status of its
    /// failure, each with its text. A check that throws counts as failed.
    /// </summary>
    internal class DeviceRequirement : ViewModelBase
    {
        /// <summary>
        /// This is called only inside Check, which may run on a background thread.
        /// </summary>
        private readonly Func<bool> _isMet;

        /// <summary>
        /// Used only when the predicate fails; a pass always shows Ok.
        /// </summary>
        private readonly DeviceRequirementStatus _failStatus;

        private readonly string _okText;

        private readonly string _failText;

        private DeviceRequirementStatus _status = DeviceRequirementStatus.Loading;

        private string _text = Resources.Requirement_Loading;

        public DeviceRequirement(string title, Func<bool> isMet, DeviceRequirementStatus failStatus, string okText, string failText)
        {
            Title = title;
            _isMet = isMet;
            _failStatus = failStatus;
            _okText = okText;
            _failText = failText;
        }

        public string Title { get; }

        public DeviceRequirementStatus Status
        {
            get { return _status; }
            private set { SetProperty(ref _status, value); }
        }

        public string Text
        {
            get { return _text; }
            private set { SetProperty(ref _text, value); }
        }

        public void Check()
        {
            bool met;
            try
            {
                met = _isMet();
            }
            catch (Exception)
            {
                // Catching every exception type keeps one broken predicate from stopping a
                // caller's loop over several requirements.
                met = false;
            }

            // Status is set before Text, each with its own notification, so a listener can briefly
            // see the new status next to the loading text.
            Status = met ? DeviceRequirementStatus.Ok : _failStatus;
            Text = met ? _okText : _failText;
        }
    }
}
