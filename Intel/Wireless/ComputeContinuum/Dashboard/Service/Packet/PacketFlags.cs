/*
 * Bit flags for the 32-bit flags field of CommandHeader. Only bit 0 has a descriptive name,
 * FileExists; the other bits are named by their position.
 */
#region using

using System;

#endregion

namespace Intel.Wireless.ComputeContinuum.Dashboard.Service.Packet
{
    [Flags]
    internal enum PacketFlags : uint
    {
        None = 0,
        FileExists = 1,
        /// <summary>
        /// BitN has the value 2 to the power N-1, so Bit02 is 2 and Bit32 is 2147483648, the top
        /// bit, which fits only because the underlying type is uint.
        /// </summary>
        Bit02 = 2,
        Bit03 = 4,
        Bit04 = 8,
        Bit05 = 16,
        Bit06 = 32,
        Bit07 = 64,
        Bit08 = 128,
        Bit09 = 256,
        Bit10 = 512,
        Bit11 = 1024,
        Bit12 = 2048,
        Bit13 = 4096,
        Bit14 = 8192,
        Bit15 = 16384,
        Bit16 = 32768,
        Bit17 = 65536,
        Bit18 = 131072,
        Bit19 = 262144,
        Bit20 = 524288,
        Bit21 = 1048576,
        Bit22 = 2097152,
        Bit23 = 4194304,
        Bit24 = 8388608,
        Bit25 = 16777216,
        Bit26 = 33554432,
        Bit27 = 67108864,
        Bit28 = 134217728,
        Bit29 = 268435456,
        Bit30 = 536870912,
        Bit31 = 1073741824,
        Bit32 = 2147483648,
    }
}
