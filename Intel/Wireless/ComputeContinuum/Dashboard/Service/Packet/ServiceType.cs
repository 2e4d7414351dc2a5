/*
 * Service identifiers as 16-bit values: the named services are numbered from 100, with None as 0.
 */
#region using


#endregion

namespace Intel.Wireless.ComputeContinuum.Dashboard.Service.Packet
{
    internal enum ServiceType : ushort
    {
        None = 0,

        //  Service specific commands
        HotSpot = 100,
        Chat = 101,
        FileTransfer = 102,
        ScreenShare = 103,
    }
}
