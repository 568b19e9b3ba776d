namespace Lorvalor.Client.Setup.Model.EventArgs
{
    using System;
    using Lorvalor.Client.Setup.Enums;

    /// <summary>
    /// Event args for navigation - pass old and new view + direction!
    /// </summary>
    public class NavigationEventArgs : EventArgs
    {
        public NavigationDirection Direction { get; set; }

        public ScreenInfo Old { get; } = new ScreenInfo();

        public ScreenInfo New { get; } = new ScreenInfo();

        public class ScreenInfo
        {
            public bool IsFirst { get; set; }
            public bool IsLast { get; set; }
        }
    }
}
