/*
 * Formats a byte count as a rounded number with a binary unit from B to TB.
 */
using System;

namespace Lorvalor.Client.Setup
{
    public static class StringUtils
    {
        /// <summary>
        /// The no-break space keeps the number and its unit on the same line.
        /// </summary>
        private const char NBSP = '\u00A0';

        public static string FormatBytes(double bytes)
        {
            var units = new[] { "B", "KB", "MB", "GB", "TB" };
            var unit = 0;
            // The loop divides by 1024 while the value is at least 1024 and a larger unit remains,
            // so 1536 becomes 1.5 KB, printed as "2 KB". Values past TB stay in TB.
            for ( ; bytes >= 1024 && unit < units.Length - 1; unit++, bytes /= 1024) { }
            return string.Format("{0:0}{1}{2}", Math.Round(bytes), NBSP, units[unit]);
        }
    }
}
