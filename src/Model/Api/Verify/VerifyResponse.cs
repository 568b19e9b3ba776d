/*
 * Deserialized verify reply carrying the organization and the device; Json.NET fills both by
 * property name.
 */
namespace Lorvalor.Client.Setup.Model.Api.Verify
{
    /// <summary>
    /// Response from verify API!
    /// </summary>
    public class VerifyResponse
    {
        public Organization Organization
        {
            get;
            set;
        }

        public Device Device
        {
            get;
            set;
        }
    }
}
