namespace Lorvalor.Client.Setup.Model.State
{
    using Lorvalor.Client.Setup.Model.Api.Verify;

    /// <summary>
    /// Class that holds info about device currently being setup and registered!
    /// </summary>
    internal class DeviceInfo
    {
        /// <summary>
        /// Device id!
        /// </summary>
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// Name of device!
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Organization that device is part of!
        /// </summary>
        public Organization Organization
        {
            get;
            set;
        }

        public DeviceInfo(string id, string name, Organization organization)
        {
            this.Id = id;
            this.Name = name;
            this.Organization = organization;
        }
    }
}
