/*
 * Two task kinds, Shutdown and Restart; Shutdown is 0.
 */
namespace Lorvalor.Client.Setup.ViewModel.Commands.Enums
{
    public enum TaskType
    {
        Shutdown,
        Restart
    }
}
