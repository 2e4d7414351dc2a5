/*
 * Turns a byte count into short text using 1024-based steps: below 1024 it prints whole bytes,
 * otherwise it divides by the largest unit reached and shows at most two decimals, dropping
 * trailing zeros, so 1048576 gives "1 MB".
 */
using System;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Common
{
    public static class FileSizeFormatter
    {
        private const long KB = 1024;
        private const long MB = KB * 1024;
        private const long GB = MB * 1024;
        private const string ByteFormat = "{0} bytes";
        private const string KBFormat = "{0:0.##} KB";
        private const string MBFormat = "{0:0.##} MB";
        private const string GBFormat = "{0:0.##} GB";

        public static string Format(long size)
        {
            if (size < KB)
            {
                return String.Format(ByteFormat, size);
            }
            if (size < MB)
            {
                // Example: 1536 / 1024 = 1.5, shown as "1.5 KB".
                return String.Format(KBFormat, size / (double)KB);
            }
            if (size < GB)
            {
                return String.Format(MBFormat, size / (double)MB);
            }
            return String.Format(GBFormat, size / (double)GB);
        }
    }
}
