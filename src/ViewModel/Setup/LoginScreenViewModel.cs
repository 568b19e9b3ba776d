/*
 * Builds login info from either the API key or the username and password, and verifies it through
 * RequestAsync with the text of the login resources. On success it stores the login and the device
 * details in the shared AppState, then writes the server URL to the basic settings and saves them.
 * On failure neither the state nor the settings are touched. The callback gets the outcome in both
 * cases.
 */
namespace Lorvalor.Client.Setup.ViewModel.Setup
{
    using System;
    using System.Threading.Tasks;
    using Lorvalor.Client.Setup.Model;
    using Lorvalor.Client.Setup.Model.Api;
    using Lorvalor.Client.Setup.Model.Api.Verify;
    using Lorvalor.Client.Setup.Model.Settings;
    using Lorvalor.Client.Setup.Model.State;
    using Lorvalor.Client.Setup.Properties;

    /// <summary>
    /// Login of the admin on the server, with username and password or with an API key. The
    /// server is the one of the basic settings, saved there after a successful login.
    /// </summary>
    internal class LoginScreenViewModel : ScreenViewModelBase
    {
        private readonly AppState _appState;

        private bool _useApiKey;

        public LoginScreenViewModel(AppState appState, ScreenManager owner)
            : base(owner)
        {
            _appState = appState;
            // With no saved URL the field stays null, which validation later treats as empty text.
            Server = SettingsManager.Instance.BasicSettings.ServerUrl?.ToString();
        }

        public string Server { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string ApiKey { get; set; }

        public bool UseApiKey
        {
            get { return _useApiKey; }
            set { SetProperty(ref _useApiKey, value); }
        }

        public override async Task ValidateFormAsync(Action<bool> callback)
        {
            // This starts with no URL; Verify sets it through loginInfo.Server, and the success
            // branch reads it back from this variable.
            var server = new LorvalorServerInfo();
            // Only the fields of the chosen mode are filled and the others stay null. Verify picks
            // its route from whether ApiKey is non-null.
            var loginInfo = UseApiKey ? new LoginInfo(server, ApiKey, null, null) : new LoginInfo(server, null, Username, Password);
            // The text is read once here, so the request uses the value as it was when validation
            // began.
            string serverText = Server ?? string.Empty;

            ApiResult<VerifyResponse> result = await RequestAsync(
                Resources.LoginHeading,
                Resources.Login_Progress,
                Resources.Login_Failed,
                Resources.Login_FailReason,
                () => Verify(loginInfo, serverText));

            if (result.Success)
            {
                // Null-conditionals let a response without a device give DeviceInfo a null id and
                // name. The activation tests treat a null id as a device that isn't registered
                // yet.
                Device device = result.Response?.Device;
                _appState.LoginInfo = loginInfo;
                _appState.DeviceInfo = new DeviceInfo(device?.DeviceId, device?.Name, result.Response?.Organization);
                // The settings are saved only after a successful verification, so a rejected
                // server URL is never stored.
                SettingsManager.Instance.BasicSettings.ServerUrl = server.Url;
                SettingsManager.Instance.SaveBasicSettings();
            }

            // The callback runs on both paths, after the state has been updated.
            callback(result.Success);
        }

        /// <summary>
        /// A server text that is no absolute URL fails like a refused login.
        /// </summary>
        private static ApiResult<VerifyResponse> Verify(LoginInfo loginInfo, string serverText)
        {
            try
            {
                loginInfo.Server.Url = new Uri(serverText.Trim(), UriKind.Absolute);
            }
            catch (UriFormatException ex)
            {
                // The parse message becomes the result's error without any network call, and the
                // result is not successful, so the login counts as refused.
                return new ApiResult<VerifyResponse> { ErrorMessage = ex.Message };
            }

            // A non-null ApiKey selects the key login; otherwise username and password are sent.
            return loginInfo.ApiKey != null
                ? ApiUtils.VerifyUser(loginInfo.Server, loginInfo.ApiKey)
                : ApiUtils.VerifyUser(loginInfo.Server, loginInfo.Username, loginInfo.Password);
        }
    }
}
