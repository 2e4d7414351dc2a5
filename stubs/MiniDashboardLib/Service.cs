// Stand-in for the engine's Service coclass (a service of a device, as the native Wi-Fi engine reports it);
// not the engine. A Service belongs to one Controller's view of a device; its counterpart is the peer
// Controller's service of the same type on its view of the owner. Connections and bytes stay in memory.
using System.Threading;

namespace MiniDashboardLib
{
    public class Service : IService, _IServiceEvents_Event
    {
        private readonly Device _Device;
        private readonly Enum_ServiceType _ServiceType;
        private Enum_ConnectionStatus _ConnectionStatus = Enum_ConnectionStatus.Disconnected;

        public event _IServiceEvents_OnReceiveBytesEventHandler OnReceiveBytes;

        internal Service(Device device, Enum_ServiceType serviceType)
        {
            _Device = device;
            _ServiceType = serviceType;
        }

        public Enum_ServiceType ServiceType
        {
            get { return _ServiceType; }
        }

        public string UUID
        {
            get { return string.Format("{0}/{1}", _Device.DeviceUID, (int)_ServiceType); }
        }

        public Device Device
        {
            get { return _Device; }
        }

        public Enum_ConnectionStatus ConnectionStatus
        {
            get { return _ConnectionStatus; }
        }

        public bool IsIPConnected
        {
            get { return _ConnectionStatus == Enum_ConnectionStatus.SocketConnected; }
        }

        /// <summary>
        /// Goes to Connecting and returns; the peer's clients are then asked (OnReplyRequested) on an
        /// engine thread. On Reply_IDYES both sides go through Connecting to SocketConnected; any other
        /// answer, or a peer that blocked this device, denies it (ServiceUnavailable). A peer that is not
        /// on the air, this device itself, or a wrong WPS PIN for a new group gives ConnectionError.
        /// </summary>
        public void Connect()
        {
            lock (Controller.Medium)
            {
                if (_ConnectionStatus == Enum_ConnectionStatus.Connecting || _ConnectionStatus == Enum_ConnectionStatus.SocketConnected)
                {
                    return;
                }
            }
            SetStatus(Enum_ConnectionStatus.Connecting);
            ThreadPool.QueueUserWorkItem(_ => Handshake());
        }

        public void Disconnect()
        {
            Service remote;
            lock (Controller.Medium)
            {
                if (_ConnectionStatus != Enum_ConnectionStatus.Connecting && _ConnectionStatus != Enum_ConnectionStatus.SocketConnected)
                {
                    return;
                }
                remote = Counterpart();
            }
            SetStatus(Enum_ConnectionStatus.Disconnected);
            if (remote != null && (remote.ConnectionStatus == Enum_ConnectionStatus.Connecting || remote.ConnectionStatus == Enum_ConnectionStatus.SocketConnected))
            {
                remote.SetStatus(Enum_ConnectionStatus.Disconnected);
            }
        }

        /// <summary>Raises OnReceiveBytes on the peer's service (its sender is that service).</summary>
        public Enum_EngineError SendBytes(byte[] bytes)
        {
            Service remote;
            lock (Controller.Medium)
            {
                remote = Counterpart();
                if (_ConnectionStatus != Enum_ConnectionStatus.SocketConnected || remote == null || remote.ConnectionStatus != Enum_ConnectionStatus.SocketConnected)
                {
                    return Enum_EngineError.ErrorSocketNotAvailable;
                }
            }
            _IServiceEvents_OnReceiveBytesEventHandler handler = remote.OnReceiveBytes;
            if (handler != null)
            {
                handler(remote, (byte[])bytes.Clone());
            }
            return Enum_EngineError.ErrorNoError;
        }

        private void Handshake()
        {
            Controller owner = _Device.Owner, peer = _Device.Peer;
            if (_Device.IsMe || !owner.IsOnAir || !peer.IsOnAir)
            {
                SetStatus(Enum_ConnectionStatus.ConnectionError);
                return;
            }

            Service remote = peer.Know(owner).ServiceFor(_ServiceType);
            Enum_ReplyRequestResponse response = Enum_ReplyRequestResponse.Reply_NORESPONSE;
            if (!remote.Device.IsBlocked && peer.GetServiceEnabledState(_ServiceType))
            {
                response = peer.AskReply(remote, peer.IsInGroupWithOtherThan(owner) ? Enum_ReplyRequestType.ConnectToServiceDiffGroup : Enum_ReplyRequestType.ConnectToService);
            }
            if (response != Enum_ReplyRequestResponse.Reply_IDYES)
            {
                SetStatus(Enum_ConnectionStatus.ServiceUnavailable);
                return;
            }

            if (!_Device.IsP2PConnected && !owner.ProvisionGroup(this, remote, peer))
            {
                SetStatus(Enum_ConnectionStatus.ConnectionError);
                return;
            }

            remote.SetStatus(Enum_ConnectionStatus.Connecting);
            SetStatus(Enum_ConnectionStatus.SocketConnected);
            remote.SetStatus(Enum_ConnectionStatus.SocketConnected);
        }

        /// <summary>The peer's service of this type on its view of the owner, or null. Call under the Medium lock.</summary>
        private Service Counterpart()
        {
            Device back = _Device.Peer.Find(_Device.Owner);
            return (back == null || _Device.IsMe) ? null : back.ServiceFor(_ServiceType);
        }

        private void SetStatus(Enum_ConnectionStatus newStatus)
        {
            lock (Controller.Medium)
            {
                _ConnectionStatus = newStatus;
            }
            _Device.Owner.RaiseConnectionStatusChanged(this, newStatus);
        }
    }
}
