/*
 * Command codes carried in the 16-bit command field of CommandHeader. Requests and data packets
 * use 0xA000 plus a number from 1 to 10, and each acknowledgement uses 0xB000 plus the same
 * number, so FileHeaderPacket 0xA005 pairs with FileHeaderPacketAcknowledgement 0xB005.
 * CancelCommand is 0xF001, and ReceiverReadyForTransferCommand 0x000A stands outside both groups.
 */
#region using


#endregion

namespace Intel.Wireless.ComputeContinuum.Dashboard.Service.Packet
{
    internal enum PacketCommand : ushort
    {
        None = 0x0000,

        ReceiverReadyForTransferCommand = 0x000A,

        StartServiceCommand = 0xA000 | 1,
        EndServiceCommand = 0xA000 | 2,

        PackageHeaderPacket = 0xA000 | 3,
        PackageTrailerCommand = 0xA000 | 4,

        FileHeaderPacket = 0xA000 | 5,
        FileTrailerPacket = 0xA000 | 6,
        BlockPacket = 0xA000 | 7,

        DirectoryHeaderPacket = 0xA000 | 8,
        DirectoryTrailerPacket = 0xA000 | 9,

        FileSkipCommand = 0xA000 | 10,

        StartServiceCommandAcknowledgement = 0xB000 | 1,
        EndServiceCommandAcknowledgement = 0xB000 | 2,

        PackageHeaderPacketAcknowledgement = 0xB000 | 3,
        PackageTrailerCommandAcknowledgement = 0xB000 | 4,

        FileHeaderPacketAcknowledgement = 0xB000 | 5,
        FileTrailerPacketAcknowledgement = 0xB000 | 6,
        BlockPacketAcknowledgement = 0xB000 | 7,

        DirectoryHeaderPacketAcknowledgement = 0xB000 | 8,
        DirectoryTrailerPacketAcknowledgement = 0xB000 | 9,

        FileSkipCommandAcknowledgement = 0xB000 | 10,

        CancelCommand = 0xF000 | 1,
    }
}
