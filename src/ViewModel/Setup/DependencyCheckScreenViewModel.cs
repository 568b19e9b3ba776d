/*
 * Builds a new list of six device checks whenever the screen is about to appear or the refresh
 * command runs. It publishes that list at once, so every row shows its loading state, and then
 * runs the checks one after another on a thread-pool task. Each DeviceRequirement holds its own
 * predicate, its failure status and its texts, and updates its own row when checked. Low RAM, no
 * network and the two missing viewer programs fail with a warning. Low disk space and an
 * unsupported operating system fail with the bad status.
 */
namespace Lorvalor.Client.Setup.ViewModel.Setup
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.NetworkInformation;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Lorvalor.Client.Setup.Enums;
    using Lorvalor.Client.Setup.Model;
    using Lorvalor.Client.Setup.Model.Api;
    using Lorvalor.Client.Setup.Properties;
    using Lorvalor.Client.Setup.ViewModel.Commands;
    using Microsoft.VisualBasic.Devices;

    /// <summary>
    /// Checks the requirements of the device each time the screen appears and on refresh; the
    /// result never stops the wizard.
    /// </summary>
    internal class DependencyCheckScreenViewModel : ScreenViewModelBase
    {
        /// <summary>
        /// The viewer checks append the executable names directly to this path, so it has to keep
        /// its trailing backslash.
        /// </summary>
        private const string VIEWER_FOLDER = @"c:\lorvalor-platform\viewer\";

        /// <summary>
        /// This is 1,073,741,824 bytes. Because the constant is a long, the multiples 4 * GIGABYTE
        /// (4,294,967,296) and 2 * GIGABYTE below are computed in 64 bits.
        /// </summary>
        private const long GIGABYTE = 1024L * 1024 * 1024;

        /// <summary>
        /// Each check replaces the whole list rather than changing it in place, so a binding to
        /// Requirements is handed a new collection.
        /// </summary>
        private List<DeviceRequirement> _requirements;

        public DependencyCheckScreenViewModel(ScreenManager owner)
            : base(owner)
        {
            // Every invocation starts a separate run with its own list. The returned Task is
            // dropped here.
            RefreshCommand = new RelayCommand(parameter => CheckAsync());
        }

        public List<DeviceRequirement> Requirements
        {
            get { return _requirements; }
            private set { SetProperty(ref _requirements, value); }
        }

        public ICommand RefreshCommand { get; }

        public override void BeforeAppearence(NavigationDirection direction)
        {
            // This runs on every appearance, forward or back, so the rows reflect the machine as
            // it is now. It is not awaited, so the screen appears while the checks are still
            // running.
            CheckAsync();
        }

        /// <summary>
        /// Shows every requirement as loading, then checks them off the UI thread.
        /// </summary>
        public Task CheckAsync()
        {
            // The order of the rows matters, because tests read index 4 as the slide viewer and
            // index 5 as the video player. The RAM check uses >=, so exactly 4 GiB passes, while
            // the disk check uses >, so exactly 2 GiB free (2,147,483,648 bytes) fails.
            var requirements = new List<DeviceRequirement>
            {
                new DeviceRequirement(Resources.Requirement_DeviceRam, () => new ComputerInfo().TotalPhysicalMemory >= 4 * GIGABYTE,
                    DeviceRequirementStatus.Warning, Resources.Requirement_DeviceRam_Ok, Resources.Requirement_DeviceRam_Warning),
                new DeviceRequirement(Resources.Requirement_FreeDiskSpace, () => HwUtils.GetSystemDriveFreeSpace() > 2 * GIGABYTE,
                    DeviceRequirementStatus.Bad, Resources.Requirement_FreeDiskSpace_Ok, Resources.Requirement_FreeDiskSpace_Bad),
                new DeviceRequirement(Resources.Requirement_SupportedOs, IsSupportedOs,
                    DeviceRequirementStatus.Bad, Resources.Requirement_SupportedOs_Ok, Resources.Requirement_SupportedOs_Bad),
                new DeviceRequirement(Resources.Requirement_InternetConnection, NetworkInterface.GetIsNetworkAvailable,
                    DeviceRequirementStatus.Warning, Resources.Requirement_InternetConnection_Ok, Resources.Requirement_InternetConnection_Warning),
                new DeviceRequirement(Resources.Requirement_PptViewer, () => File.Exists(VIEWER_FOLDER + "pptviewer.exe"),
                    DeviceRequirementStatus.Warning, Resources.Requirement_PptViewer_OK, Resources.Requirement_PptViewer_NotFound),
                new DeviceRequirement(Resources.Requirement_VlcPlayer, () => File.Exists(VIEWER_FOLDER + "vlcplayer.exe"),
                    DeviceRequirementStatus.Warning, Resources.Requirement_VlcPlayer_OK, Resources.Requirement_VlcPlayer_NotFound)
            };
            // The list is published before any check starts, so the view binds to rows that all
            // still read as loading.
            Requirements = requirements;
            // All six checks run in sequence on one pool thread, so a slow check delays the ones
            // after it, and the row change notifications are raised from that thread. Check
            // catches its own exceptions, so a failing predicate doesn't end the loop. The
            // returned task completes only after the last row is set, which lets callers await the
            // final state.
            return Task.Run(() => requirements.ForEach(requirement => requirement.Check()));
        }

        /// <summary>
        /// Windows 8 (6.2) or later.
        /// </summary>
        private static bool IsSupportedOs()
        {
            OperatingSystem os = Environment.OSVersion;
            // System.Version compares component by component: 6.1.7601 is below 6.2 and fails,
            // while 6.2.9200 and 10.0 pass. Any platform other than Win32NT fails whatever its
            // version number.
            return os.Platform == PlatformID.Win32NT && os.Version >= new Version(6, 2);
        }
    }
}
