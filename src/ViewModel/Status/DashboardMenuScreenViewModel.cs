/*
 * Refreshes five display strings each time the dashboard is about to appear: the access code from
 * ApiUtils, the operating system version string, the host's IPv4 addresses, the available RAM and
 * the free space on the system drive. Each value is read through ValueOrUnknown, so one failing or
 * empty read shows the unknown text while the others still fill in. Each assignment raises its own
 * change notification.
 */
namespace Lorvalor.Client.Setup.ViewModel.Status
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using Lorvalor.Client.Setup.Enums;
    using Lorvalor.Client.Setup.Model;
    using Lorvalor.Client.Setup.Model.Api;
    using Lorvalor.Client.Setup.Properties;
    using Microsoft.VisualBasic.Devices;

    /// <summary>
    /// Basic information about this device, read each time the dashboard appears.
    /// </summary>
    internal class DashboardMenuScreenViewModel : ScreenViewModelBase
    {
        private string _deviceId;

        private string _operatingSystem;

        private string _ipAddress;

        private string _availableRam;

        private string _availableHdd;

        public DashboardMenuScreenViewModel(ScreenManager owner)
            : base(owner)
        {
        }

        public string DeviceId
        {
            get { return _deviceId; }
            private set { SetProperty(ref _deviceId, value); }
        }

        public string OperatingSystem
        {
            get { return _operatingSystem; }
            private set { SetProperty(ref _operatingSystem, value); }
        }

        public string IpAddress
        {
            get { return _ipAddress; }
            private set { SetProperty(ref _ipAddress, value); }
        }

        public string AvailableRam
        {
            get { return _availableRam; }
            private set { SetProperty(ref _availableRam, value); }
        }

        public string AvailableHdd
        {
            get { return _availableHdd; }
            private set { SetProperty(ref _availableHdd, value); }
        }

        public override void BeforeAppearence(NavigationDirection direction)
        {
            // The ID shown is ApiUtils.DeviceAccessCode, read again on every appearance.
            DeviceId = ValueOrUnknown(() => ApiUtils.DeviceAccessCode);
            OperatingSystem = ValueOrUnknown(() => Environment.OSVersion.VersionString);
            IpAddress = ValueOrUnknown(() => string.Join(", ", Dns.GetHostAddresses(Dns.GetHostName())
                .Where(address => address.AddressFamily == AddressFamily.InterNetwork)));
            // AvailablePhysicalMemory is the memory free right now, not the total that the
            // dependency check compares.
            AvailableRam = ValueOrUnknown(() => StringUtils.FormatBytes(new ComputerInfo().AvailablePhysicalMemory));
            // This uses the same system-drive helper as the disk-space requirement.
            AvailableHdd = ValueOrUnknown(() => StringUtils.FormatBytes(HwUtils.GetSystemDriveFreeSpace()));
        }

        /// <summary>
        /// A value that can't be read, or is empty, shows as unknown.
        /// </summary>
        private static string ValueOrUnknown(Func<string> read)
        {
            try
            {
                string value = read();
                // Both null and "" map to the unknown text, so an empty host address list or
                // access code doesn't leave a blank row.
                return string.IsNullOrEmpty(value) ? Resources.Unknown : value;
            }
            catch (Exception)
            {
                // Every exception type is caught, including failed DNS lookups and errors inside
                // FormatBytes.
                return Resources.Unknown;
            }
        }
    }
}
