/*
 * Starts the setup program by loading basic settings to set the UI culture, parsing the
 * command-line arguments and creating the window they ask for. When no window was created, it runs
 * the console setup and shuts down. CreateWindow shows the status window for the "status", "admin"
 * and "servis" window types and the setup wizard otherwise. In console mode it returns early, so
 * MainWindow stays null. When a window exists, a positive --inactivityTimeout=seconds argument
 * starts an idle checker whose GotIdle handler closes the main window through the dispatcher.
 * ReloadApp reuses the stored startup arguments to replace the main window without ending the
 * application.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Lorvalor.Client.Common.Shared.SystemIdleChecker;
using Lorvalor.Client.Common.Types.Modern;
using Lorvalor.Client.Setup.Model.ApplicationArguments;
using Lorvalor.Client.Setup.Model.Settings;
using Lorvalor.Client.Setup.View.Windows;

namespace Lorvalor.Client.Setup
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        #region Fields

        /// <summary>
        /// Created only when a positive inactivity timeout was given, so it may be null; OnExit
        /// disposes it.
        /// </summary>
        private SlimSystemIdleChecker _inactivityTimer;
        /// <summary>
        /// Kept from startup so ReloadApp can rebuild the window with the same arguments.
        /// </summary>
        private ApplicationArguments _startupArgs;

        #endregion

        #region Kernel

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        #endregion

        #region Public

        public void ReloadApp()
        {
            // Closing the old window would otherwise end the application, because for a moment no
            // window is open; the last-window mode is set again once the replacement exists.
            ShutdownMode = ShutdownMode.OnExplicitShutdown;

            MainWindow.Close();

            CreateWindow(_startupArgs);

            ShutdownMode = ShutdownMode.OnLastWindowClose;
        }

        #endregion

        #region Protected

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // The settings manager is initialized with its two file paths before LoadBasicSettings
            // reads from it.
            SettingsManager.Initialize(
                (FilePath)@"c:\lorvalor-platform\client_settings.xml",
                (FilePath)@"c:\lorvalor-platform\settings.json",
                null);
            var settings = SettingsManager.Instance.LoadBasicSettings();
            // The culture is set before any window is created, so localized resources used by the
            // windows come out in the configured language.
            Thread.CurrentThread.CurrentUICulture = settings.Language;

            _startupArgs = ApplicationArgumentsParser.Parse(e.Args);

            CreateWindow(_startupArgs);

            // CreateWindow returns without showing a window in console mode, and that leaves
            // MainWindow null here.
            if (MainWindow == null)
            {
                RunConsoleSetup(_startupArgs);

                Shutdown();
            }
            else
            {
                // inactivityTimeout
                var inactivityTimeout = e.Args
                    .Where(arg => arg.StartsWith("--inactivityTimeout="))
                    .Select(arg => arg.Substring("--inactivityTimeout=".Length))
                    .Select(val =>
                    {
                        int parsedSeconds;
                        // A failed parse leaves parsedSeconds at 0, which the filter below drops;
                        // "--inactivityTimeout=abc --inactivityTimeout=300" yields 300, the first
                        // positive value.
                        int.TryParse(val, out parsedSeconds);
                        return parsedSeconds;
                    })
                    .Where(seconds => seconds > 0)
                    .FirstOrDefault();

                // FirstOrDefault gives 0 when no argument qualifies, and then no idle checker is
                // created.
                if (inactivityTimeout > 0)
                {
                    var timeout = TimeSpan.FromSeconds(inactivityTimeout);

                    _inactivityTimer = new SlimSystemIdleChecker(timeout);
                    _inactivityTimer.GotIdle += InactivityTimerOnGotIdle;
                }
            }
        }

        #endregion

        #region Private

        private void RunConsoleSetup(ApplicationArguments args)
        {
            var consoleSetup = new ConsoleSetup(args);
            consoleSetup.Run();
        }

        private void CreateWindow(ApplicationArguments args)
        {
            if (args.ConsoleMode)
                return;

            switch (args.WindowType)
            {
                case "status":
                case "admin":
                case "servis":
                    ShowStatusWindow(args);
                    if (MainWindow == null)
                        return;
                    break;
                default:
                    ShowSetupWindow(args);
                    if (MainWindow == null)
                        return;
                    break;
            }

            // Reached only after one of the Show methods has assigned MainWindow.
            MainWindow.Topmost = args.TopMost;
        }

        private void ShowStatusWindow(ApplicationArguments args)
        {
            var statusWindow = new StatusWindow();
            statusWindow.Show();

            MainWindow = statusWindow;
        }

        private void ShowSetupWindow(ApplicationArguments args)
        {
            var setupWizardWindow = new SetupWizardWindow(args);
            setupWizardWindow.Show();

            MainWindow = setupWizardWindow;
        }

        private void InactivityTimerOnGotIdle(object sender, EventArgs eventArgs)
        {
            // Invoke runs the close on the dispatcher thread that owns the window; the null check
            // covers the case where there is no main window.
            Dispatcher.Invoke(() =>
            {
                MainWindow?.Close();
            });
        }


        protected override void OnExit(ExitEventArgs e)
        {
            _inactivityTimer?.Dispose();
            base.OnExit(e);
        }

        #endregion
    }
}
