/*
 * Models a packet that carries nothing beyond its command header and signals that the receiver is
 * ready for a transfer. ToBytes serializes only a CommandHeader for this command, with no flags
 * and a zero payload size. FromBytes checks a received header and buffer in three steps and
 * returns false at the first failing check.
 */
using System;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Service.Packet
{
    class ReceiverReadyForTransferCommand
    {
        /// <summary>
        /// Payload length declared in the header; zero means the encoded packet is just the header
        /// bytes.
        /// </summary>
        const UInt16 sizeOfThisPacket = 0;

        public ReceiverReadyForTransferCommand()
        {
        }

        public Boolean FromBytes(
          CommandHeader ch,
          byte[] packet)
        {
            // The command check runs first, so a packet of another type is reported as the wrong
            // type rather than as a size or version mismatch.
            if (ch.Command != PacketCommand.ReceiverReadyForTransferCommand)
            {
                Utility.Fail("Packet is not a ReceiverReadyForTransferCommand.");
                return false;
            }
            if (packet.Length < sizeOfThisPacket)
            {
                Utility.Fail(string.Format("Packet size ({0}) is not the correct size ('{1}') for a ReceiverReadyForTransferCommand.",
                  packet.Length, sizeOfThisPacket));
                return false;
            }
            if (ch.Version != CommandHeader.CurrentVersion)
            {
                Utility.Fail("Packet version is not the current version.");
                return false;
            }
            return true;
        }

        public byte[] ToBytes()
        {
            CommandHeader ch = new CommandHeader(
                PacketCommand.ReceiverReadyForTransferCommand,
                PacketFlags.None,
                sizeOfThisPacket);

            // The returned array is the header alone, since there is no payload to append.
            byte[] ba = ch.ToBytes();

            return ba;
        }

        public override string ToString()
        {
            return string.Format(
              "ReceiverReadyForTransferCommand");
        }
    }
}
