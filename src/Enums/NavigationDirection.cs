/*
 * Navigation direction that the view-model appearance and disappearance hooks receive.
 */
namespace Lorvalor.Client.Setup.Enums
{
    public enum NavigationDirection
    {
        Forward,
        Backward,
        None
    }
}
