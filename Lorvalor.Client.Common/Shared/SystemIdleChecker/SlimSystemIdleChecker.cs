namespace Lorvalor.Client.Common.Shared.SystemIdleChecker
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    /// <summary>
    /// Raises GotIdle from a timer thread once the system has had no user input for the timeout,
    /// once for each idle spell.
    /// </summary>
    public class SlimSystemIdleChecker : IDisposable
    {
        private static readonly TimeSpan CHECK_INTERVAL = TimeSpan.FromSeconds(1);

        private readonly TimeSpan _timeout;

        private readonly Timer _timer;

        private bool _raised;

        public SlimSystemIdleChecker(TimeSpan timeout)
        {
            _timeout = timeout;
            _timer = new Timer(Check, null, CHECK_INTERVAL, CHECK_INTERVAL);
        }

        public event EventHandler GotIdle;

        public void Dispose()
        {
            _timer.Dispose();
        }

        private void Check(object state)
        {
            var info = new NativeMethods.LASTINPUTINFO { cbSize = (uint)Marshal.SizeOf(typeof(NativeMethods.LASTINPUTINFO)) };
            if (!NativeMethods.GetLastInputInfo(ref info))
            {
                return;
            }

            // Both tick counts wrap together, so the unsigned difference stays right.
            var idle = TimeSpan.FromMilliseconds(unchecked((uint)Environment.TickCount - info.dwTime));
            if (idle < _timeout)
            {
                _raised = false;
                return;
            }

            if (!_raised)
            {
                _raised = true;
                GotIdle?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
