/*
 * Holds a device's id and name as deserialized from the server's JSON response.
 */
namespace Lorvalor.Client.Setup.Model.Api.Verify
{
    public class Device
    {
        public string DeviceId
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }
    }
}
