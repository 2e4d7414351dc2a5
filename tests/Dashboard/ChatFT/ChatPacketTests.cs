/*
 * Checks that chat packets built by NewChatService cross a connected Chat service pair and parse
 * back intact on the receiving side. It also checks that a send after the peer has disconnected
 * reports an error and delivers nothing, and that a shortened packet fails to parse. In each Link
 * test, the A side sends through NewChatService while a handler on the B side's OnReceiveBytes
 * collects what arrives.
 */
using System;
using System.Collections.Generic;
using Intel.Wireless.ComputeContinuum.Dashboard.Service;
using MiniDashboardLib;
using Xunit;

namespace Suite.Tests.Dashboard.ChatFT
{
    /// <summary>
    /// Chat packets made and sent by NewChatService over a chat service of the engine stand-in, read
    /// on the other side the way ChatViewModel reads them.
    /// </summary>
    [Collection("ChatFT engine link")]
    public class ChatPacketTests
    {
        [Fact]
        public void PacketsFromNewChatServiceReachTheOtherSidesParser()
        {
            // A new Link per test joins a fresh pair of Controllers, so packets from other tests
            // never reach this handler.
            Link link = new Link(Enum_ServiceType.Chat);
            List<ChatPacket> arrived = new List<ChatPacket>();
            ((_IServiceEvents_Event)link.BSideService).OnReceiveBytes += (sender, bytes) =>
            {
                ChatPacket packet = new ChatPacket();
                // A packet is added to arrived only after FromBytes has accepted the raw bytes.
                Assert.True(packet.FromBytes(bytes as byte[]));
                arrived.Add(packet);
            };
            NewChatService chat = new NewChatService(link.ASideDevice);
            Guid session = Guid.NewGuid();

            // The four packets cover a session-ID forward with null text, a plain text message,
            // and two participant updates for the same uid with the flag true and then false.
            ChatPacket[] packets =
            {
                chat.GenerateChatPacket(session, null, "A", "uid-a", ChatPacket.EnumMessageType.ForwardSessionID),
                chat.GenerateChatPacket(session, "hello", "A", "uid-a"),
                chat.GenerateChatPacketUpdateParticipant(session, "A", "uid-a", true, "uid-c"),
                chat.GenerateChatPacketUpdateParticipant(session, "A", "uid-a", false, "uid-c"),
            };
            foreach (ChatPacket packet in packets)
            {
                Assert.Equal(Enum_EngineError.ErrorNoError, chat.SendText(packet));
            }

            // The count is read right after the sends with no wait, so the test expects each
            // packet to have reached the handler by the time SendText returns.
            Assert.Equal(packets.Length, arrived.Count);
            for (int i = 0; i < packets.Length; i++)
            {
                Assert.Equal(packets[i].MessageType, arrived[i].MessageType);
                Assert.Equal(session, arrived[i].SessionID);
                Assert.Equal(packets[i].MessageID, arrived[i].MessageID);
                Assert.Equal("A", arrived[i].Originator);
                Assert.Equal("uid-a", arrived[i].OriginatorUID);
                // The forward packet's null text arrives as an empty string, so the expected value
                // maps null to "".
                Assert.Equal(packets[i].TextMsg ?? "", arrived[i].TextMsg);
                Assert.Equal(packets[i].ParticipantCmd, arrived[i].ParticipantCmd);
                Assert.Equal(packets[i].ParticipantDeviceUid, arrived[i].ParticipantDeviceUid);
            }
        }

        [Fact]
        public void SendingAfterTheOtherSideLeftReportsNoSocket()
        {
            Link link = new Link(Enum_ServiceType.Chat);
            int arrived = 0;
            ((_IServiceEvents_Event)link.BSideService).OnReceiveBytes += (sender, bytes) => arrived++;
            NewChatService chat = new NewChatService(link.ASideDevice);
            // Only the B side is disconnected; the A side's NewChatService learns of it through
            // the error SendText returns.
            link.BSideService.Disconnect();

            Assert.Equal(Enum_EngineError.ErrorSocketNotAvailable, chat.SendText(chat.GenerateChatPacket(Guid.NewGuid(), "hello", "A", "uid-a")));
            Assert.Equal(0, arrived);
        }

        [Fact]
        public void TruncatedPacketIsRejected()
        {
            // The packet is built with no device at all, so building and serializing a packet
            // needs no connection.
            byte[] bytes = new NewChatService(null).GenerateChatPacket(Guid.NewGuid(), "hello", "A", "uid-a").ToBytes();
            // Dropping the last three bytes gives a buffer shorter than the packet it was cut
            // from.
            Array.Resize(ref bytes, bytes.Length - 3);

            Assert.False(new ChatPacket().FromBytes(bytes));
        }
    }
}
