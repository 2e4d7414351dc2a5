// Stand-in for the engine's Device coclass (a device as the native Wi-Fi engine reports it); not the engine.
// A Device is one Controller's view (Owner) of a device on the in-process medium (Peer, itself for MyDevice):
// the peer gives the name and services, the view keeps its own favorite, blocked, sync and WPS settings.
// Category/Subcategory and SignalBars are fixed values: the in-process medium has no radio to measure them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace MiniDashboardLib
{
    public class Device : IDevice
    {
        private readonly Dictionary<Enum_ServiceType, Service> _Services = new Dictionary<Enum_ServiceType, Service>();
        private string _FriendlyName;
        private bool _IsFavorite;
        private bool _IsBlocked;
        private bool _IsSync;
        private uint _IconID;
        private string _WpsPIN = "";

        internal Device(Controller owner, Controller peer)
        {
            Owner = owner;
            Peer = peer;
        }

        internal Controller Owner { get; private set; }

        internal Controller Peer { get; private set; }

        /// <summary>Found by the owner's last discovery (or by a connection from it).</summary>
        internal bool Discovered { get; set; }

        public string DeviceUID
        {
            get { return Peer.DeviceMeID; }
        }

        public string Name
        {
            get { return Peer.AdvertisedName; }
        }

        public string FriendlyName
        {
            get { return _FriendlyName ?? Name; }
            set { _FriendlyName = value; }
        }

        /// <summary>Every Controller is a computer (category 1), a PC (subcategory 1).</summary>
        public short Category
        {
            get { return 1; }
        }

        public short Subcategory
        {
            get { return 1; }
        }

        /// <summary>The services the peer has enabled.</summary>
        public object[] Services
        {
            get
            {
                lock (Controller.Medium)
                {
                    return Enum.GetValues(typeof(Enum_ServiceType)).Cast<Enum_ServiceType>()
                        .Where(t => Peer.GetServiceEnabledState(t)).Select(t => (object)ServiceFor(t)).ToArray();
                }
            }
        }

        public string OUI
        {
            get { return ""; }
        }

        public Enum_OperatingMode OperatingMode
        {
            get { return Peer.IsOnAir ? Enum_OperatingMode.OpModeDevice : Enum_OperatingMode.OpModeUnavailable; }
        }

        public Enum_ConnectionStatus ConnectionStatus
        {
            get
            {
                lock (Controller.Medium)
                {
                    List<Enum_ConnectionStatus> statuses = ServiceStatuses();
                    if (statuses.Contains(Enum_ConnectionStatus.SocketConnected))
                    {
                        return Enum_ConnectionStatus.SocketConnected;
                    }
                    if (statuses.Contains(Enum_ConnectionStatus.Connecting))
                    {
                        return Enum_ConnectionStatus.Connecting;
                    }
                    return (IsMe || Discovered) ? Enum_ConnectionStatus.Disconnected : Enum_ConnectionStatus.DeviceUnavailable;
                }
            }
        }

        public bool IsFavorite
        {
            get { return _IsFavorite; }
            set { SetFlag(ref _IsFavorite, value); }
        }

        public bool IsBlocked
        {
            get { return _IsBlocked; }
            set { SetFlag(ref _IsBlocked, value); }
        }

        public uint IconID
        {
            get { return _IconID; }
            set { _IconID = value; }
        }

        /// <summary>A computer takes part in WPS by push button, or by a PIN shown or typed.</summary>
        public bool SupportsWPSConfigMethod(Enum_WPSConfigMethod eWPSConfigMethod)
        {
            return eWPSConfigMethod == Enum_WPSConfigMethod.WPSConfigMethodPushButton || eWPSConfigMethod == Enum_WPSConfigMethod.WPSConfigMethodDisplay
                || eWPSConfigMethod == Enum_WPSConfigMethod.WPSConfigMethodKeypad;
        }

        public string WpsPIN
        {
            get { return _WpsPIN; }
            set { _WpsPIN = value; }
        }

        public bool IsMe
        {
            get { return Owner == Peer; }
        }

        public bool IsDiscovered
        {
            get { return IsMe || Discovered; }
        }

        public Enum_SignalBars SignalBars
        {
            get { return IsDiscovered ? Enum_SignalBars.RSSILevelFive : Enum_SignalBars.RSSILevelZero; }
        }

        public bool IsSync
        {
            get { return _IsSync; }
            set { SetFlag(ref _IsSync, value); }
        }

        /// <summary>Peers on the in-process medium are reached on the loopback address.</summary>
        public string IPAddress
        {
            get { return IsP2PConnected ? System.Net.IPAddress.Loopback.ToString() : ""; }
        }

        public bool IsP2PConnected
        {
            get
            {
                lock (Controller.Medium)
                {
                    return ServiceStatuses().Contains(Enum_ConnectionStatus.SocketConnected);
                }
            }
        }

        /// <summary>This view's service of the given type (made once, so each keeps its state).</summary>
        internal Service ServiceFor(Enum_ServiceType serviceType)
        {
            lock (Controller.Medium)
            {
                Service service;
                if (!_Services.TryGetValue(serviceType, out service))
                {
                    service = new Service(this, serviceType);
                    _Services.Add(serviceType, service);
                }
                return service;
            }
        }

        internal List<Enum_ConnectionStatus> ServiceStatuses()
        {
            return _Services.Values.Select(s => s.ConnectionStatus).ToList();
        }

        /// <summary>Keeps the flag and reports the device as changed to its owner.</summary>
        private void SetFlag(ref bool field, bool value)
        {
            lock (Controller.Medium)
            {
                if (field == value)
                {
                    return;
                }
                field = value;
            }
            Owner.RaiseDeviceListChanged(new object[0], new object[0], new object[] { this });
        }
    }
}
