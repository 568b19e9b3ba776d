/*
 * Internal enum of five status values; Unknown is 0, the default value.
 */
namespace Lorvalor.Client.Setup.Enums
{
    enum DeviceRequirementStatus
    {
        Unknown,
        Loading,
        Ok,
        Bad,
        Warning
    }
}
