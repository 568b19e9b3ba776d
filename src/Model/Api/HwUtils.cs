namespace Lorvalor.Client.Setup.Model.Api
{
    using System;
    using System.IO;
    using System.Management;

    /// <summary>
    /// Hardware utils!
    /// </summary>
    internal class HwUtils
    {
        /// <summary>
        /// Gets processor id (which should be hardware id of the device)!
        /// </summary>
        /// <returns>Id of device (or null if any error occurred)!</returns>
        public static string GetProcessorId()
        {
            try
            {
                // Returns the first processor's id. Any WMI failure, or a missing value, yields
                // null.
                using (var mbs = new ManagementObjectSearcher("Select ProcessorID From Win32_processor"))
                using (ManagementObjectCollection mbsList = mbs.Get())
                {
                    foreach (ManagementObject mo in mbsList)
                    {
                        using (mo)
                        {
                            return mo["ProcessorID"].ToString();
                        }
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets free space of the system drive in bytes!
        /// </summary>
        public static long GetSystemDriveFreeSpace()
        {
            return new DriveInfo(Path.GetPathRoot(Environment.SystemDirectory)).AvailableFreeSpace;
        }
    }
}
