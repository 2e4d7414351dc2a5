/*
 * Encodes and decodes the fixed 14-byte header that precedes each packet. The fields are, in
 * order: magic, version and command as 16-bit values, flags as 32 bits, and the next packet's size
 * as a signed 32-bit value. ToBytes writes them through BinaryWriter, which uses little-endian
 * order, and FromBytes reads them back in the same order. FromBytes compares the magic and version
 * with this instance's own values and changes nothing unless both match.
 */
#region using
using System;
using System.IO;
#endregion

namespace Intel.Wireless.ComputeContinuum.Dashboard.Service.Packet
{
    internal class CommandHeader
    {
        const UInt16 packetVersion = 0xAB01;
        /// <summary>
        /// Must equal the bytes ToBytes writes: 2 + 2 + 2 + 4 + 4 = 14. The MemoryStream over a
        /// fixed array cannot grow, so writing more fields without raising this would throw.
        /// </summary>
        const UInt16 sizeOfThisPacket = 14;
        
        PacketCommand command;
        PacketFlags flags;
        int sizeOfNextPacket;

        /// <summary>
        /// Every instance starts with these values, and FromBytes rejects input whose first two
        /// fields differ from them.
        /// </summary>
        UInt16 magic = 0x4481;
        UInt16 version = 0xAB01;
                
        public CommandHeader()
        {
        }

        public CommandHeader(PacketCommand command, PacketFlags flags, int sizeOfNextPacket)
        {
            this.command = command;
            this.flags = flags;

            // A negative size is stored as 0, so -5 becomes 0.
            if (sizeOfNextPacket < 0)
            {
                sizeOfNextPacket = 0;
            }

            this.sizeOfNextPacket = sizeOfNextPacket;
        }

        public static UInt16 CurrentVersion
        {
            get { return packetVersion; }
        }

        public static UInt16 PacketSizeInBytes
        {
            get { return sizeOfThisPacket; }
        }

        public UInt16 MagicNumber
        {
            get { return magic; }
        }

        public PacketCommand Command
        {
            get { return command; }
        }

        public UInt16 Version
        {
            get { return version; }
        }

        public PacketFlags Flags
        {
            get { return flags; }
        }

        public Int32 SizeOfNextPacket
        {
            get { return sizeOfNextPacket; }
        }

        public Boolean FromBytes(byte[] packet)
        {
            // Shorter input is rejected before any read, and bytes past the first 14 are ignored.
            if (packet.Length < CommandHeader.PacketSizeInBytes)
                return false;

            UInt16 tmpMagic;
            PacketCommand tmpCommand;
            UInt16 tmpVersion;
            PacketFlags tmpFlags;
            Int32 tmpSizeOfNextPacket;

            using (MemoryStream ms = new MemoryStream(packet))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    tmpMagic = br.ReadUInt16();
                    tmpVersion = br.ReadUInt16();
                    tmpCommand = (PacketCommand)br.ReadUInt16();
                    tmpFlags = (PacketFlags)br.ReadUInt32();
                    tmpSizeOfNextPacket = br.ReadInt32();
                }
            }

            // Fields are committed only after both checks pass, so a rejected packet leaves the
            // header exactly as it was.
            if (tmpMagic != this.MagicNumber)
                return false;

            if (tmpVersion != this.Version)
                return false;

            this.command = tmpCommand;
            this.flags = tmpFlags;
            this.sizeOfNextPacket = tmpSizeOfNextPacket;
            this.version = tmpVersion;

            return true;
        }

        public byte[] ToBytes()
        {
            // Allocate memory for packet.
            byte[] packet = new byte[CommandHeader.PacketSizeInBytes];

            // Write members to it.
            using (MemoryStream ms = new MemoryStream(packet))
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    bw.Write(this.MagicNumber);
                    bw.Write(this.Version);
                    bw.Write((UInt16)this.Command);
                    bw.Write((UInt32)this.Flags);
                    bw.Write(this.SizeOfNextPacket);
                }
            }

            // Return packet
            return packet;
        }

        public override String ToString()
        {
            // The magic number is left out of this text.
            return String.Format(
                "CommandHeader -- Version = {0}  " +
                "Command = {1}  " +
                "Flags = {2}  " +
                "SizeOfNextPacket = {3}",
                this.Version,
                this.Command,
                this.Flags,
                this.SizeOfNextPacket);
        }
    }
}
