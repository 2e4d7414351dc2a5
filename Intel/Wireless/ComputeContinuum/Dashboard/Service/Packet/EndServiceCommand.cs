/*
 * Encodes and decodes a command that names a single service type to end. ToBytes prefixes a
 * two-byte payload with a CommandHeader, and FromBytes reads that payload back after the caller
 * has parsed the header separately.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Service.Packet
{
    class EndServiceCommand
    {
        /// <summary>
        /// Payload length only, without the header; this value is also passed to the CommandHeader
        /// constructor in ToBytes.
        /// </summary>
        private const UInt16 sizeOfThisPacket = 2;

        private ServiceType serviceType;

        public ServiceType ServiceType
        {
            get { return serviceType; }
            set { serviceType = value; }
        }

        public EndServiceCommand()
        {
        }

        public EndServiceCommand(ServiceType type)
        {
            serviceType = type;
        }

        /// <summary>
        /// Returns false and leaves ServiceType unchanged when the header names another command,
        /// the payload is shorter than two bytes, or the header version differs from
        /// CurrentVersion. The payload is read from offset 0 and carries no header.
        /// </summary>
        public bool FromBytes(CommandHeader ch, byte[] packet)
        {
            if (ch.Command != PacketCommand.EndServiceCommand)
            {
                return false;
            }
            if (packet.Length < sizeOfThisPacket)
            {
                return false;
            }
            if (ch.Version != CommandHeader.CurrentVersion)
            {
                return false;
            }
            ServiceType serviceType;

            using (MemoryStream stream = new MemoryStream(packet))
            {
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // BinaryReader reads little-endian, matching the writer in ToBytes: bytes 02
                    // 01 decode to 0x0102.
                    serviceType = (ServiceType)reader.ReadUInt16();
                }
            }
            this.serviceType = serviceType;
            return true;
        }

        // Packet structure
        // 0: service type
        public byte[] ToBytes()
        {
            CommandHeader ch = new CommandHeader(PacketCommand.EndServiceCommand, PacketFlags.None, sizeOfThisPacket);
            byte[] header = ch.ToBytes();

            byte[] packet = new byte[sizeOfThisPacket];
            using (MemoryStream stream = new MemoryStream(packet))
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write((UInt16)this.ServiceType);
                }
            }
            // The result is the header bytes followed directly by the two payload bytes.
            byte[] data = new byte[header.Length + packet.Length];
            header.CopyTo(data, 0);
            packet.CopyTo(data, header.Length);
            return data;
        }

        public override string ToString()
        {
            return string.Format("EndServiceCommand -- ServiceType = {0}", this.ServiceType);
        }
    }
}
