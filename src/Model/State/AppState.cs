namespace Lorvalor.Client.Setup.Model.State
{
    /// <summary>
    /// Class that represents application state!
    /// </summary>
    internal class AppState
    {
        /// <summary>
        /// Login info of registered user/admin!
        /// </summary>
        public LoginInfo LoginInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Device info of currently being registered device!
        /// </summary>
        public DeviceInfo DeviceInfo
        {
            get;
            set;
        }
    }
}
