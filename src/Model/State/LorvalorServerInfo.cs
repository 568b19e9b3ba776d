namespace Lorvalor.Client.Setup.Model.State
{
    using System;
    using System.Windows.Markup;

    /// <summary>
    /// Describes lorvalor server!
    /// </summary>
    [ContentProperty("Url")]
    public class LorvalorServerInfo
    {
        /// <summary>
        /// URL of server!
        /// </summary>
        public Uri Url
        {
            get;
            set;
        }

        /// <summary>
        /// Name of server
        /// (could be also indicator whether official server or unofficial server)
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        public override string ToString()
        {
            // Throws if Url is null and Name is blank.
            if (string.IsNullOrWhiteSpace(this.Name))
            {
                return this.Url.ToString();
            }

            return string.Format("{0} ({1})", this.Name, this.Url);
        }
    }
}
