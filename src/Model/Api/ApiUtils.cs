namespace Lorvalor.Client.Setup.Model.Api
{
    using System;
    using System.Collections.Generic;
    using Lorvalor.Client.Setup.Model.Api.Register;
    using Lorvalor.Client.Setup.Model.Api.Verify;
    using Lorvalor.Client.Setup.Model.State;
    using Lorvalor.Client.Setup.Properties;
    using Newtonsoft.Json;

    /// <summary>
    /// API url and implementation of all general API calls!
    /// </summary>
    internal static class ApiUtils
    {
        /// <summary>
        /// URL to verify API call.
        /// </summary>
        private static readonly Uri VERIFY_URL = new Uri("/lorvalor-server/api/register/verify/", UriKind.Relative);

        /// <summary>
        /// URL of device register API call.
        /// </summary>
        private static readonly Uri REGISTER_URL = new Uri("/lorvalor-server/api/register/device/", UriKind.Relative);

        /// <summary>
        /// Unique code indentifying SPECIFIC device on which code is run!
        /// </summary>
        private static string _deviceAccessCode;

        /// <summary>
        /// Device access code (unique for each device - e.g. hardware id).
        /// </summary>
        public static string DeviceAccessCode
        {
            // A null result is not cached, so a failed hardware lookup is retried on each access.
            get
            {
                return _deviceAccessCode ?? (_deviceAccessCode = GetDeviceAccessCode());
            }
        }

        /// <summary>
        /// Verifies admin credentials!
        /// NOTE: Verify API may as side products also register new device if device is not registered already!
        /// </summary>
        /// <param name="server">Lorvalor server info!</param>
        /// <param name="apiKey">ApiKey defined by admin.</param>
        /// <returns>Result of request!</returns>
        public static ApiResult<VerifyResponse> VerifyUser(LorvalorServerInfo server, string apiKey)
        {
            return VerifyUser(new LoginInfo(server, apiKey, null, null));
        }

        public static ApiResult<VerifyResponse> VerifyUser(LorvalorServerInfo server, string username, string password)
        {
            return VerifyUser(new LoginInfo(server, null, username, password));
        }

        public static ApiResult<RegisterResponse> RegisterDevice(LoginInfo loginInfo, Organization selectedOrganization, string deviceName)
        {
            if (selectedOrganization == null)
            {
                throw new ArgumentNullException("selectedOrganization");
            }

            // The login keys accessCode, username, password and apikey take precedence over these
            // keys if the names ever clash.
            var parameters = new Dictionary<string, object>
                        {
                            { "organizationId", selectedOrganization.Id }, 
                            { "name", deviceName }
                        };
            return Request<RegisterResponse>(REGISTER_URL, parameters, loginInfo);
        }

        /// <summary>
        /// Verifies that credentials of it is either admin
        /// ApiKey or admin username and password!
        /// </summary>
        /// <param name="loginInfo">Either username/password or ApiKey!</param>
        /// <returns>Result of request!</returns>
        private static ApiResult<VerifyResponse> VerifyUser(LoginInfo loginInfo)
        {
            // Verify sends only login parameters and no extra data.
            return Request<VerifyResponse>(VERIFY_URL, null, loginInfo);
        }

        private static ApiResult<T> Request<T>(Uri relativeUrl, Dictionary<string, object> rParams, LoginInfo loginInfo)
        {
            // The URLs start with '/', so they replace any path in the server URL and keep only
            // its scheme, host and port.
            var url = new Uri(loginInfo.Server.Url, relativeUrl);

            // create login params - if device code was not obtained -> fail
            Dictionary<string, object> parameters = CreateRequestLoginParams(loginInfo);
            if (parameters == null)
            {
                return new ApiResult<T>
                       {
                           Success = false, 
                           ErrorMessage = Resources.Api_NoDeviceAccessCode
                       };
            }
            
            if (rParams != null)
            {
                foreach (var rParam in rParams)
                {
                    if (!parameters.ContainsKey(rParam.Key))
                    {
                        parameters.Add(rParam.Key, rParam.Value);
                    }
                }
            }

            HttpResult response = HttpUtils.PostJson(url, parameters);
            if (!response.Successful)
            {
                return new ApiResult<T>
                {
                    Success = false,
                    ErrorMessage = response.ErrorMessage
                };
            }

            // in case of success - deserialize object
            try
            {
                // A body of "null" deserializes to a null Response that is still reported as
                // success.
                T result = JsonConvert.DeserializeObject<T>(response.Body);
                return new ApiResult<T>
                {
                    Success = true,
                    Response = result
                };
            }
            catch (Exception ex)
            {
                return new ApiResult<T>
                {
                    Success = false,
                    ErrorMessage = ex.Message
                };
            }
        }

        private static Dictionary<string, object> CreateRequestLoginParams(LoginInfo loginInfo)
        {
            // Without a hardware id no request is made at all.
            if (string.IsNullOrEmpty(DeviceAccessCode))
            {
                // no device access code, we cannot connect to lorvalor server -> no params!
                return null;
            }

            var result = new Dictionary<string, object>
                         {
                             { "accessCode", DeviceAccessCode }
                         };

            // if username is entered -> either admin username and password..
            if (!string.IsNullOrWhiteSpace(loginInfo.Username))
            {
                result.Add("username", loginInfo.Username);
            }

            // An empty password is still sent; only null is left out.
            if (loginInfo.Password != null)
            {
                result.Add("password", loginInfo.Password);
            }

            // .. or ApiKey of admin!
            if (!string.IsNullOrWhiteSpace(loginInfo.ApiKey))
            {
                result.Add("apikey", loginInfo.ApiKey);
            }

            return result;
        }

        private static string GetDeviceAccessCode()
        {
            return HwUtils.GetProcessorId();
        }
    }
}
