/*
 * BeforeAppearence decides from AppState.DeviceInfo whether the device is already registered, and
 * lists the device's organization with its children as indented items. ValidateFormAsync passes a
 * registered device at once. Otherwise it checks the device name, registers the device through
 * RequestAsync with the login info from AppState, and stores the new DeviceInfo in AppState on
 * success. The screen moves on only when the callback gets true.
 */
namespace Lorvalor.Client.Setup.ViewModel.Setup
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Lorvalor.Client.Setup.Enums;
    using Lorvalor.Client.Setup.Model;
    using Lorvalor.Client.Setup.Model.Api;
    using Lorvalor.Client.Setup.Model.Api.Register;
    using Lorvalor.Client.Setup.Model.Api.Verify;
    using Lorvalor.Client.Setup.Model.State;
    using Lorvalor.Client.Setup.Properties;

    /// <summary>
    /// Registration of this device in an organization of the logged-in admin; a device that the
    /// server already knows passes at once.
    /// </summary>
    internal class ActivationScreenViewModel : ScreenViewModelBase
    {
        private readonly AppState _appState;

        private bool _alreadyRegistered;

        private string _alreadyRegisteredText;

        private List<OrganizationListItem> _organizations;

        private OrganizationListItem _selectedOrganization;

        public ActivationScreenViewModel(AppState appState, ScreenManager owner)
            : base(owner)
        {
            _appState = appState;
            DeviceName = Environment.MachineName;
        }

        public bool AlreadyRegistered
        {
            get { return _alreadyRegistered; }
            private set { SetProperty(ref _alreadyRegistered, value); }
        }

        public string AlreadyRegisteredText
        {
            get { return _alreadyRegisteredText; }
            private set { SetProperty(ref _alreadyRegisteredText, value); }
        }

        public List<OrganizationListItem> Organizations
        {
            get { return _organizations; }
            private set { SetProperty(ref _organizations, value); }
        }

        public OrganizationListItem SelectedOrganization
        {
            get { return _selectedOrganization; }
            set { SetProperty(ref _selectedOrganization, value); }
        }

        public string DeviceName { get; set; }

        /// <summary>
        /// Runs on every appearance, so the list and the registered state follow the current
        /// AppState.
        /// </summary>
        public override void BeforeAppearence(NavigationDirection direction)
        {
            DeviceInfo deviceInfo = _appState.DeviceInfo;
            // A device counts as registered when its info has an id; no info, or a null id, means
            // not registered.
            AlreadyRegistered = deviceInfo?.Id != null;
            AlreadyRegisteredText = AlreadyRegistered ? string.Format(Resources.Activation_AlreadyRegistered3, deviceInfo.Name) : null;

            var organizations = new List<OrganizationListItem>();
            // The root sits at level 0; with no organization in the device info, the list stays
            // empty and nothing is selected.
            AddOrganization(organizations, deviceInfo?.Organization, 0);
            Organizations = organizations;
            SelectedOrganization = organizations.FirstOrDefault();
        }

        public override async Task ValidateFormAsync(Action<bool> callback)
        {
            if (AlreadyRegistered)
            {
                callback(true);
                return;
            }

            // A blank name fails without calling the server.
            if (string.IsNullOrWhiteSpace(DeviceName))
            {
                ValidationMessage = Resources.Activation_EmptyDeviceName;
                callback(false);
                return;
            }

            // Clears the message of an earlier refusal.
            ValidationMessage = null;
            // These values are read here, on the calling thread, before the request runs on a pool
            // thread.
            LoginInfo loginInfo = _appState.LoginInfo;
            Organization organization = SelectedOrganization?.Organization;
            string deviceName = DeviceName.Trim();

            ApiResult<RegisterResponse> result = await RequestAsync(
                Resources.ActivationKeyHeading,
                Resources.Activation_Progress,
                Resources.Activation_Failed,
                Resources.Activation_FailReason,
                () => ApiUtils.RegisterDevice(loginInfo, organization, deviceName));

            if (result.Success)
            {
                // Stored so that the next appearance shows the device as registered; if the
                // response has no device id, the device still won't count as registered.
                _appState.DeviceInfo = new DeviceInfo(result.Response?.Device?.DeviceId, deviceName, organization);
            }

            // False keeps this screen, and the loading pop-up then shows the failure.
            callback(result.Success);
        }

        /// <summary>
        /// Adds the organization and, below it, its children one level deeper.
        /// </summary>
        private static void AddOrganization(List<OrganizationListItem> organizations, Organization organization, int level)
        {
            if (organization == null)
            {
                return;
            }

            organizations.Add(new OrganizationListItem(organization, level));
            // Each child is added right after its parent, depth first: A with children B (which
            // has child D) and C gives A 0, B 1, D 2, C 1.
            organization.Children?.ForEach(child => AddOrganization(organizations, child, level + 1));
        }
    }
}
