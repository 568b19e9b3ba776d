/*
 * Popup status values; Default is 0, so an unset status reads Default.
 */
namespace Lorvalor.Client.Setup.Enums
{
    public enum PopupStatus
    {
        Default,
        Fail,
        Success
    }
}
