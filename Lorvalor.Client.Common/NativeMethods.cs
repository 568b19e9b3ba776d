/*
 * Declares the Windows console functions from kernel32 and the last-input query from user32 that
 * SlimSystemIdleChecker and other code call, with the enums and the struct they take.
 */
namespace Lorvalor.Client.Common
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Windows functions for the console of the console setup and for the idle checker.
    /// </summary>
    public static class NativeMethods
    {
        public enum EFlags
        {
            ATTACH_PARENT = -1
        }

        public enum StdHandle
        {
            Output = -11
        }

        /// <summary>
        /// Sequential layout matches the native struct; cbSize must hold the size of the struct
        /// before GetLastInputInfo is called, and dwTime receives the tick count of the last input.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct LASTINPUTINFO
        {
            public uint cbSize;
            public uint dwTime;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool AttachConsole(int dwProcessId);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool AllocConsole();

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FreeConsole();

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr GetStdHandle(StdHandle nStdHandle);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool SetStdHandle(StdHandle nStdHandle, IntPtr hHandle);

        [DllImport("user32.dll")]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);
    }
}
