namespace Lorvalor.Client.Setup.Model.Api.Verify
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Model of Organization received from server!
    /// </summary>
    public class Organization
    {
        /// <summary>
        /// Name of organization (to be shown to user)!
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Id of organization!
        /// </summary>
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Child organizations!
        /// </summary>
        [JsonProperty("Child")]
        public List<Organization> Children
        {
            get;
            set;
        }
    }
}
