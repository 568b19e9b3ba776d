namespace Lorvalor.Client.Setup.Model.Settings
{
    /// <summary>
    /// Complete lorvalor settings (settings.json); the setup reads none of them yet!
    /// </summary>
    internal class CompleteSettings
    {
    }
}
