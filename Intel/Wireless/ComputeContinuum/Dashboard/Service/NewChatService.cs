/*
 * Builds chat packets for one remote device and sends them over that device's chat service
 * endpoint. The constructor looks up the endpoint once, and SendText repeats the lookup while it
 * is still null, so a service that appears later is picked up on the next send. Each of the three
 * Generate methods fills every packet field and assigns a fresh MessageID. They differ in message
 * type and in which of the text, participant-command and participant-list fields carry data.
 * Callers generate a packet, then pass it to SendText, which serializes it with ToBytes.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.Service
{
using MiniDashboardLib;
using System;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;

    public class NewChatService
    {

        MiniDashboardLib.Device m_device;
        MiniDashboardLib.Service m_serviceEndpoint;

        public NewChatService(Device device)
        {
            m_device = device;

            // The lookup can yield null; SendText and RemoteName both test for that rather than
            // assume an endpoint exists.
            m_serviceEndpoint = CCDevice.GetMiniDashService(m_device, Enum_ServiceType.Chat);
        }

        private delegate void InvokeDelegate(object sender, object bytes);

        public class ChatPacketReceivedEventArgs : EventArgs
        {
            public ChatPacket Packet { get; set; }
        }
        /// <summary>
        /// Produces a text-style packet with the participant fields cleared; the message type
        /// defaults to Text unless the caller passes another.
        /// </summary>
        public ChatPacket GenerateChatPacket(Guid inSessionID, string inText, string inName, string inUID, ChatPacket.EnumMessageType messageType = ChatPacket.EnumMessageType.Text)
        {
            ChatPacket cp = new ChatPacket()
            {
                SessionID = inSessionID,
                TextMsg = inText,
                Originator = inName,
                OriginatorUID = inUID,
                MessageType = messageType,
                MessageID = Guid.NewGuid(),
                ParticipantCmd = false,
                ParticipantDeviceUid = string.Empty,
                AllParticipants = string.Empty
            };

            return cp;
        }

        /// <summary>
        /// TextMsg is left empty and the type is fixed to DeviceJoinedLeftUpdate, so only
        /// participantCmd and participantDeviceUid carry the update's payload.
        /// </summary>
        public ChatPacket GenerateChatPacketUpdateParticipant(Guid inSessionID, string inName, string inUID, bool participantCmd, string participantDeviceUid)
        {
            ChatPacket cp = new ChatPacket()
            {
                SessionID = inSessionID,
                TextMsg = string.Empty,
                Originator = inName,
                OriginatorUID = inUID,
                MessageType = ChatPacket.EnumMessageType.DeviceJoinedLeftUpdate,
                MessageID = Guid.NewGuid(),
                ParticipantCmd = participantCmd,
                ParticipantDeviceUid = participantDeviceUid,
                AllParticipants = string.Empty
            };

            return cp;
        }

        public ChatPacket GenerateChatPacketAllParticipants(Guid inSessionID, string inName, string inUID, System.Collections.ObjectModel.ObservableCollection<ViewModel.NodeViewModel> allParticipants)
        {
            ChatPacket cp = new ChatPacket();
            cp.SessionID = inSessionID;
            cp.TextMsg = string.Empty;
            cp.Originator = inName;
            cp.OriginatorUID = inUID;
            cp.MessageType = ChatPacket.EnumMessageType.AllParticipantsList;
            cp.MessageID = Guid.NewGuid();
            cp.ParticipantCmd = false;
            cp.ParticipantDeviceUid = string.Empty;
            // Each participant is written as DisplayName, an underscore, a UID and a semicolon, so
            // two nodes give e.g. "Laptop_A1;Phone_B2;" with a trailing separator; an empty
            // collection yields an empty string.
            System.Text.StringBuilder strbAllParticipants = new System.Text.StringBuilder();

            foreach (ViewModel.NodeViewModel nvm in allParticipants)
            {
                strbAllParticipants.Append(nvm.DisplayName);
                strbAllParticipants.Append("_");
                if (nvm.Device.MiniDashDevice.IsMe)
                {
                    // check if I am the device or not inside the list
                    strbAllParticipants.Append(App.DataStore.Controller.DeviceMeID);
                }
                else
                {
                    // otherwise append the UID to the list also, so we send Name,UID rather than just Name
                    strbAllParticipants.Append(nvm.Device.CCDeviceUID);
                }
                strbAllParticipants.Append(";"); // otherwise append ; to seperate them
            }

            cp.AllParticipants = strbAllParticipants.ToString();

            return cp;
        }

        public Enum_EngineError SendText(ChatPacket packet)
        {
            Enum_EngineError result;

            // Serialization happens before the endpoint check, so it runs even when the send is
            // then refused.
            byte[] data = packet.ToBytes();

            if (m_serviceEndpoint == null)
            {
                m_serviceEndpoint = CCDevice.GetMiniDashService(m_device, Enum_ServiceType.Chat);
            }

            // Three outcomes: a socket-connected endpoint sends the bytes and returns its result;
            // a missing or non-IP-connected endpoint returns ErrorSocketNotAvailable; an endpoint
            // that is IP-connected but not socket-connected sends nothing and returns
            // ErrorNoError.
            if (m_serviceEndpoint != null && m_serviceEndpoint.ConnectionStatus == Enum_ConnectionStatus.SocketConnected)
            {
                result = m_serviceEndpoint.SendBytes(data);
            }
            else if (m_serviceEndpoint == null || m_serviceEndpoint.IsIPConnected == false)
            {
                result = Enum_EngineError.ErrorSocketNotAvailable;
            }
            else
            {
                result = Enum_EngineError.ErrorNoError;
            }
            return result;
        }

        /// <summary>
        /// Returns the friendly name of the endpoint's own Device, not of m_device, and an empty
        /// string while no endpoint has been found.
        /// </summary>
        public string RemoteName() 
        {
            if (m_serviceEndpoint == null)
            {
                return "";
            }
            return m_serviceEndpoint.Device.FriendlyName;
        }

        public Device Device
        {
            get
            {
                return m_device;
            }
        }
    }
}
