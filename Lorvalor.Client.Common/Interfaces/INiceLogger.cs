namespace Lorvalor.Client.Common.Interfaces
{
    using System;

    /// <summary>
    /// Logger handed to the settings code; errors are logged with the type they come from.
    /// </summary>
    public interface INiceLogger
    {
        void Error(Type source, Exception exception);
    }
}
