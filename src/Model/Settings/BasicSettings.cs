namespace Lorvalor.Client.Setup.Model.Settings
{
    using System;
    using System.Globalization;
    using Lorvalor.Client.Setup.Properties;

    /// <summary>
    /// Basic settings shared with the player (client_settings.xml)!
    /// </summary>
    internal class BasicSettings
    {
        /// <summary>
        /// Language of the user interface, the application culture unless set!
        /// </summary>
        public CultureInfo Language
        {
            get;
            set;
        } = new CultureInfo(Resources.ApplicationCulture);

        /// <summary>
        /// URL of the LORVALOR.SIGNAGE server (null when not set)!
        /// </summary>
        public Uri ServerUrl
        {
            get;
            set;
        }
    }
}
