/*
 * Serializes one chat message into a byte array and reads it back. ToBytes writes the message type
 * as a 64-bit integer, followed by eight length-prefixed strings. FromBytes reads the same fields
 * in the same order, so the two methods must change together to stay compatible.
 */
using System;
using System.IO;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Service
{
    public class ChatPacket
    {
        /// <summary>
        /// Backed by long so the value is written and read as a single 8-byte integer, the first
        /// field of every packet.
        /// </summary>
        public enum EnumMessageType : long
        {
            Text = 0,                       // Normal chat message
            System = 1,                     // Message from the system
            ForwardSessionID = 2,
            DeviceJoinedLeftUpdate = 3,
            AllParticipantsList = 4
        }

        public Guid SessionID { get; set; }

        public EnumMessageType MessageType { get; set; }

        public Guid MessageID { get; set; }

        // Device Nickname
        public string Originator { get; set; }

        public string OriginatorUID { get; set; }

        public string TextMsg { get; set; }

        public bool ParticipantCmd { get; set; }

        public string ParticipantDeviceUid { get; set; }

        public string AllParticipants { get; set; }

        /// <summary>
        /// Only TextMsg is replaced by an empty string when null. Originator, OriginatorUID,
        /// ParticipantDeviceUid and AllParticipants must be non-null, since
        /// BinaryWriter.Write(string) throws on null.
        /// </summary>
        public byte[] ToBytes()
        {
            byte[] byteArr;

            using (MemoryStream sendStream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(sendStream))
                {
                    writer.Write((Int64)MessageType);
                    // Guids travel in their 36-character text form and are parsed back with the
                    // Guid string constructor.
                    writer.Write(SessionID.ToString());
                    writer.Write(MessageID.ToString());
                    writer.Write(Originator);
                    writer.Write(OriginatorUID);
                    writer.Write(TextMsg == null ? "" : TextMsg);
                    // Lowercased so it reads "true" or "false"; FromBytes treats only the exact
                    // text "true" as set.
                    writer.Write(ParticipantCmd.ToString().ToLower());
                    writer.Write(ParticipantDeviceUid);
                    writer.Write(AllParticipants);
                    // The bytes are copied out inside the writer's using block, because disposing
                    // the writer also closes the stream.
                    byteArr = new byte[sendStream.Length];
                    sendStream.Position = 0;
                    sendStream.Read(byteArr, 0, (int)sendStream.Length);
                }
            }

            return byteArr;
        }

        /// <summary>
        /// Returns false if the data ends early or a Guid string does not parse, and properties
        /// read before the failure keep their new values. A null array throws instead, because the
        /// stream is created outside the try.
        /// </summary>
        public bool FromBytes(byte[] bytes)
        {
            using (MemoryStream receiveStream = new MemoryStream(bytes))
            {
                using (BinaryReader reader = new BinaryReader(receiveStream))
                {
                    try
                    {
                        MessageType = (EnumMessageType) reader.ReadInt64();
                        SessionID = new Guid(reader.ReadString());
                        MessageID = new Guid(reader.ReadString());
                        Originator = reader.ReadString();
                        OriginatorUID = reader.ReadString();
                        TextMsg = reader.ReadString();
                        ParticipantCmd = reader.ReadString() == "true";
                        ParticipantDeviceUid = reader.ReadString();
                        AllParticipants = reader.ReadString();
                    }
                    catch
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
