/*
 * Setup step contract with one member, ConsoleInstall, which returns a bool.
 */
namespace Lorvalor.Client.Setup.Interfaces {
    public interface ISetupStep {
        bool ConsoleInstall();
    }
}
