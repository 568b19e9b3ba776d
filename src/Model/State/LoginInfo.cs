/*
 * Holds the admin's API key, user name and password with the server they belong to, each set once
 * by the constructor and read-only after that; ActivationScreenViewModel takes it from AppState to
 * register the device.
 */
namespace Lorvalor.Client.Setup.Model.State
{
    /// <summary>
    /// Credentials of the admin and the server they are checked on!
    /// </summary>
    internal class LoginInfo
    {
        public LoginInfo(LorvalorServerInfo server, string apiKey, string username, string password)
        {
            this.Server = server;
            this.ApiKey = apiKey;
            this.Username = username;
            this.Password = password;
        }

        public LorvalorServerInfo Server
        {
            get;
        }

        public string ApiKey
        {
            get;
        }

        public string Username
        {
            get;
        }

        public string Password
        {
            get;
        }
    }
}
