// Stand-in for the engine: the native Wi-Fi device host (COM coclass Controller,
// CLSID 5CF0DE1F-520A-4A44-8166-0AB2C4AA8B75) that the dashboard and the gadget reach through MiniDashboardLib.
// It is not the engine. Each Controller created in a process is one device on a shared in-process medium;
// discovery finds the other Controllers, and everything is kept in memory.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace MiniDashboardLib
{
    public class Controller
    {
        /// <summary>Names the command LaunchDashboard starts (a program path, optionally quoted, then its arguments).</summary>
        public const string DashboardCommandSetting = "CCDASH_COMMAND";

        /// <summary>Names the one legacy WPS device waiting to enroll: its name, then "|" and the PIN printed on it.</summary>
        public const string LegacyDeviceSetting = "CCDASH_LEGACY_DEVICE";

        /// <summary>WPS walk time: a legacy registration with no enrollee ends after it.</summary>
        private const int LegacyWalkTimeMilliseconds = 120000;

        /// <summary>How long the waiting legacy device takes to enroll once a registration it can join is open.</summary>
        private const int LegacyEnrollMilliseconds = 2000;

        internal static readonly object Medium = new object();
        private static readonly List<Controller> _Controllers = new List<Controller>();
        private static readonly Enum_ServiceType[] _DashboardServices = { Enum_ServiceType.Chat, Enum_ServiceType.FileSharing, Enum_ServiceType.Laplink };
        private static bool _DashboardReady;
        private static readonly Random _Random = new Random();

        private readonly string _DeviceMeID = Guid.NewGuid().ToString("B").ToUpperInvariant();
        private readonly Device _MyDevice;
        private readonly List<Device> _KnownDevices = new List<Device>();
        private string _AdvertisedName = Environment.MachineName;
        private Enum_OnOffSwitchStatus _HotSpotStatus = Enum_OnOffSwitchStatus.SwitchOff;
        private Enum_OnOffSwitchStatus _SoftwareRadioStatus = Enum_OnOffSwitchStatus.SwitchOn;
        private Enum_OnOffSwitchStatus _HardwareRadioSwitchStatus = Enum_OnOffSwitchStatus.SwitchOn;
        private Enum_OnOffSwitchStatus _MyWiFiOnOffStatus = Enum_OnOffSwitchStatus.SwitchOff;
        private Enum_OnOffSwitchStatus _ICSEnabledStatus = Enum_OnOffSwitchStatus.SwitchOff;
        private Enum_OnOffSwitchStatus _FavoriteIsIndicated = Enum_OnOffSwitchStatus.SwitchOff;
        private string _HotspotSSID;
        private string _HotspotKey;
        private Timer _LegacyRegistration;

        public event _IControllerEvents_DeviceListChangedEventHandler DeviceListChanged;
        public event _IControllerEvents_LocalServiceEnabledStateChangedEventHandler LocalServiceEnabledStateChanged;
        public event _IControllerEvents_OnConnectionStatusChangedEventHandler OnConnectionStatusChanged;
        public event _IControllerEvents_OnDiscoveryStartedEventHandler OnDiscoveryStarted;
        public event _IControllerEvents_OnDiscoveryEndedEventHandler OnDiscoveryEnded;
        public event _IControllerEvents_OnEngineErrorEventHandler OnEngineError;
        public event _IControllerEvents_OnReplyRequestedEventHandler OnReplyRequested;
        public event _IControllerEvents_OnAdapterAvailableStatusChangedEventHandler OnAdapterAvailableStatusChanged;
        public event _IControllerEvents_OnHardwareRadioStatusChangedEventHandler OnHardwareRadioStatusChanged;
        public event _IControllerEvents_OnSoftwareRadioStatusChangedEventHandler OnSoftwareRadioStatusChanged;
        public event _IControllerEvents_OnMyWiFiOnOffStatusChangedEventHandler OnMyWiFiOnOffStatusChanged;
        public event _IControllerEvents_OnHotSpotStatusChangedEventHandler OnHotSpotStatusChanged;
        public event _IControllerEvents_OnICSEnabledStatusChangedEventHandler OnICSEnabledStatusChanged;
        public event _IControllerEvents_OnAddingLegacyDeviceSucceededEventHandler OnAddingLegacyDeviceSucceeded;
        public event _IControllerEvents_OnAddingLegacyDeviceFailedEventHandler OnAddingLegacyDeviceFailed;
        public event _IControllerEvents_OnRequestingWpsPINEventHandler OnRequestingWpsPIN;
        public event _IControllerEvents_OnDisplayWpsPINEventHandler OnDisplayWpsPIN;

        public Controller()
        {
            _MyDevice = new Device(this, this);
            lock (_Random)
            {
                _HotspotSSID = string.Format("DIRECT-{0}{1}-{2}", (char)('A' + _Random.Next(26)), (char)('a' + _Random.Next(26)), _AdvertisedName);
                _HotspotKey = _Random.Next(10000000, 100000000).ToString();
            }
            lock (Medium)
            {
                _Controllers.Add(this);
            }
        }

        #region Engine

        public void Initialize()
        {
            // The state is set up when the Controller is created; nothing is left to start.
        }

        public void DebugLog(string module, string msg, Enum_LogEntrySeverity severity)
        {
            if (severity != Enum_LogEntrySeverity.LogDisable)
            {
                Trace.WriteLine(string.Format("{0:u} [{1}] {2}: {3}", DateTime.UtcNow, module, severity, msg));
            }
        }

        /// <summary>
        /// The dashboard (a client of the engine in this process) is ready: its services (chat, file
        /// sharing, sync) are offered from now on, and every Controller reports its current state to its
        /// handlers (adapter, radios, My WiFi, hotspot, ICS, the services). Without forceReady the state
        /// is reported only the first time.
        /// </summary>
        public void DashboardReady(bool forceReady)
        {
            Controller[] all;
            lock (Medium)
            {
                if (_DashboardReady && !forceReady)
                {
                    return;
                }
                _DashboardReady = true;
                all = _Controllers.ToArray();
            }
            foreach (Controller controller in all)
            {
                controller.OnAdapterAvailableStatusChanged?.Invoke(Enum_OnOffSwitchStatus.SwitchOn);
                controller.OnHardwareRadioStatusChanged?.Invoke(controller.HardwareRadioSwitchStatus);
                controller.OnSoftwareRadioStatusChanged?.Invoke(controller.SoftwareRadioStatus);
                controller.OnMyWiFiOnOffStatusChanged?.Invoke(controller.MyWiFiOnOffStatus);
                controller.OnHotSpotStatusChanged?.Invoke(controller.HotSpotStatus);
                controller.OnICSEnabledStatusChanged?.Invoke(controller.ICSEnabledStatus);
                foreach (Enum_ServiceType serviceType in _DashboardServices)
                {
                    controller.LocalServiceEnabledStateChanged?.Invoke(serviceType, true);
                }
            }
        }

        public bool GetServiceEnabledState(Enum_ServiceType serviceType)
        {
            lock (Medium)
            {
                return serviceType == Enum_ServiceType.BasicP2PConnection || (_DashboardReady && _DashboardServices.Contains(serviceType));
            }
        }

        /// <summary>
        /// Asks the clients of the engine in this process (every Controller's OnReplyRequested handlers)
        /// and gives the first answer; Reply_NORESPONSE when none answers. The string names a device
        /// (its UID) when the request is about one of its services.
        /// </summary>
        public Enum_ReplyRequestResponse RequestClientResponse(Enum_ReplyRequestType requestType, string deviceUID, Enum_ServiceType serviceType)
        {
            object sender = this;
            Controller[] all;
            lock (Medium)
            {
                Device device = _KnownDevices.FirstOrDefault(d => d.DeviceUID == deviceUID);
                if (device != null)
                {
                    sender = device.ServiceFor(serviceType);
                }
                all = _Controllers.ToArray();
            }
            foreach (Controller controller in all)
            {
                Enum_ReplyRequestResponse response = controller.AskReply(sender, requestType);
                if (response != Enum_ReplyRequestResponse.Reply_NORESPONSE)
                {
                    return response;
                }
            }
            return Enum_ReplyRequestResponse.Reply_NORESPONSE;
        }

        public void LaunchDashboard()
        {
            string command = Environment.GetEnvironmentVariable(DashboardCommandSetting);
            if (string.IsNullOrWhiteSpace(command))
            {
                RaiseEngineError(this, Enum_EngineError.ErrorGeneral);
                return;
            }
            command = command.Trim();
            string fileName, arguments = "";
            if (command.StartsWith("\""))
            {
                int end = command.IndexOf('"', 1);
                fileName = end < 0 ? command.Substring(1) : command.Substring(1, end - 1);
                arguments = end < 0 ? "" : command.Substring(end + 1).Trim();
            }
            else
            {
                int space = command.IndexOf(' ');
                fileName = space < 0 ? command : command.Substring(0, space);
                arguments = space < 0 ? "" : command.Substring(space + 1).Trim();
            }
            try
            {
                Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false });
            }
            catch (Exception)
            {
                RaiseEngineError(this, Enum_EngineError.ErrorGeneral);
            }
        }

        #endregion

        #region Devices

        public Device MyDevice
        {
            get { return _MyDevice; }
        }

        public string DeviceMeID
        {
            get { return _DeviceMeID; }
        }

        /// <summary>My device first, then every device this one knows (found, favorite, blocked, sync or connected).</summary>
        public object[] DeviceList
        {
            get
            {
                lock (Medium)
                {
                    return new object[] { _MyDevice }.Concat(_KnownDevices).ToArray();
                }
            }
        }

        public string AdvertisedName
        {
            get { return _AdvertisedName; }
            set
            {
                List<KeyValuePair<Controller, Device>> views = new List<KeyValuePair<Controller, Device>>();
                lock (Medium)
                {
                    if (_AdvertisedName == value)
                    {
                        return;
                    }
                    _AdvertisedName = value;
                    views.Add(new KeyValuePair<Controller, Device>(this, _MyDevice));
                    foreach (Controller other in _Controllers)
                    {
                        Device view = other.Find(this);
                        if (view != null)
                        {
                            views.Add(new KeyValuePair<Controller, Device>(other, view));
                        }
                    }
                }
                foreach (KeyValuePair<Controller, Device> view in views)
                {
                    view.Key.RaiseDeviceListChanged(new object[0], new object[0], new object[] { view.Value });
                }
            }
        }

        public bool IsConnecting
        {
            get
            {
                lock (Medium)
                {
                    return _KnownDevices.Any(d => d.ServiceStatuses().Contains(Enum_ConnectionStatus.Connecting));
                }
            }
        }

        /// <summary>
        /// Finds the other Controllers that are on the air (radio and My WiFi on). Known devices that
        /// are not found stay in the list, not discovered, while they are favorite, blocked, sync or
        /// connected; the others leave it.
        /// </summary>
        public void StartDiscovery()
        {
            OnDiscoveryStarted?.Invoke();

            List<object> added = new List<object>(), removed = new List<object>(), changed = new List<object>();
            bool onAir;
            lock (Medium)
            {
                onAir = IsOnAir;
                List<Controller> found = onAir ? _Controllers.Where(c => c != this && c.IsOnAir).ToList() : new List<Controller>();
                foreach (Device device in _KnownDevices.ToArray())
                {
                    bool isFound = found.Contains(device.Peer);
                    if (!isFound && !device.IsFavorite && !device.IsBlocked && !device.IsSync && !device.IsP2PConnected)
                    {
                        _KnownDevices.Remove(device);
                        device.Discovered = false;
                        removed.Add(device);
                    }
                    else if (device.Discovered != isFound)
                    {
                        device.Discovered = isFound;
                        changed.Add(device);
                    }
                }
                foreach (Controller peer in found)
                {
                    if (Find(peer) == null)
                    {
                        Device device = new Device(this, peer) { Discovered = true };
                        _KnownDevices.Add(device);
                        added.Add(device);
                    }
                }
            }

            if (!onAir)
            {
                RaiseEngineError(this, Enum_EngineError.ErrorDiscoveryFailed);
            }
            RaiseDeviceListChanged(added.ToArray(), removed.ToArray(), changed.ToArray());
            OnDiscoveryEnded?.Invoke();
        }

        #endregion

        #region Switches

        public Enum_OnOffSwitchStatus HotSpotStatus
        {
            get { return _HotSpotStatus; }
            set { if (SetSwitch(ref _HotSpotStatus, value)) OnHotSpotStatusChanged?.Invoke(value); }
        }

        public Enum_OnOffSwitchStatus SoftwareRadioStatus
        {
            get { return _SoftwareRadioStatus; }
            set { if (SetSwitch(ref _SoftwareRadioStatus, value)) OnSoftwareRadioStatusChanged?.Invoke(value); }
        }

        public Enum_OnOffSwitchStatus HardwareRadioSwitchStatus
        {
            get { return _HardwareRadioSwitchStatus; }
        }

        public Enum_OnOffSwitchStatus MyWiFiOnOffStatus
        {
            get { return _MyWiFiOnOffStatus; }
            set { if (SetSwitch(ref _MyWiFiOnOffStatus, value)) OnMyWiFiOnOffStatusChanged?.Invoke(value); }
        }

        public Enum_OnOffSwitchStatus ICSEnabledStatus
        {
            get { return _ICSEnabledStatus; }
            set { if (SetSwitch(ref _ICSEnabledStatus, value)) OnICSEnabledStatusChanged?.Invoke(value); }
        }

        public Enum_OnOffSwitchStatus FavoriteIsIndicated
        {
            get { return _FavoriteIsIndicated; }
            set { _FavoriteIsIndicated = value; }
        }

        /// <summary>Keeps the new state; true when it changed.</summary>
        private bool SetSwitch(ref Enum_OnOffSwitchStatus field, Enum_OnOffSwitchStatus value)
        {
            lock (Medium)
            {
                if (field == value)
                {
                    return false;
                }
                field = value;
                return true;
            }
        }

        #endregion

        #region Hotspot

        public void GetHotSpotProfileData(out string ssid, out Enum_IntelAuthMode authMode, out Enum_IntelAlgorithm algorithm, out Enum_IntelUserAlgorithm userAlgorithm,
            out ushort mifSet, out string primaryKey, out string secondaryKey, out string ssidName, out string securityName)
        {
            lock (Medium)
            {
                ssid = _HotspotSSID;
                ssidName = _HotspotSSID;
                authMode = Enum_IntelAuthMode.IntelAuthMode_Rsn_Psk;
                algorithm = Enum_IntelAlgorithm.IntelAlgorithm_Ccmp;
                userAlgorithm = Enum_IntelUserAlgorithm.IntelUserAlgorithm_Passphrase;
                mifSet = 0;
                primaryKey = _HotspotKey;
                secondaryKey = _HotspotKey;
                securityName = "WPA2-Personal";
            }
        }

        public void SetHotspotCredentials(string ssid, string secondaryKey)
        {
            lock (Medium)
            {
                _HotspotSSID = ssid;
                _HotspotKey = secondaryKey;
            }
        }

        #endregion

        #region Legacy devices (WPS)

        /// <summary>A WPS PIN: 4 digits, or 8 digits whose last one is the checksum of the first seven.</summary>
        public bool ValidateLegacyPIN(string pin)
        {
            if (string.IsNullOrEmpty(pin) || !pin.All(c => c >= '0' && c <= '9'))
            {
                return false;
            }
            if (pin.Length == 4)
            {
                return true;
            }
            if (pin.Length != 8)
            {
                return false;
            }
            int sum = 0;
            for (int i = 0; i < 8; i++)
            {
                sum += (pin[i] - '0') * ((i % 2 == 0) ? 3 : 1);
            }
            return sum % 10 == 0;
        }

        public void AddLegacyDevicePIN(string pin)
        {
            if (!ValidateLegacyPIN(pin))
            {
                OnAddingLegacyDeviceFailed?.Invoke((short)Enum_EngineError.ErrorInvalidPIN);
                return;
            }
            string[] device = (Environment.GetEnvironmentVariable(LegacyDeviceSetting) ?? "").Split('|');
            StartLegacyRegistration(device.Length > 1 && device[1].Trim() == pin ? device[0] : null);
        }

        public void AddLegacyDevicePushButton()
        {
            string device = Environment.GetEnvironmentVariable(LegacyDeviceSetting);
            StartLegacyRegistration(string.IsNullOrWhiteSpace(device) ? null : device.Split('|')[0]);
        }

        public void StopLegacyDeviceRegistration()
        {
            lock (Medium)
            {
                if (_LegacyRegistration != null)
                {
                    _LegacyRegistration.Dispose();
                    _LegacyRegistration = null;
                }
            }
        }

        /// <summary>
        /// Opens the registrar for one walk time. The legacy device named by LegacyDeviceSetting (enrollee,
        /// when the registration is one it can join) enrolls shortly; else the registration ends as failed
        /// (timeout) unless it is stopped first.
        /// </summary>
        private void StartLegacyRegistration(string enrollee)
        {
            StopLegacyDeviceRegistration();
            lock (Medium)
            {
                Timer timer = null;
                timer = new Timer(_ =>
                {
                    lock (Medium)
                    {
                        if (_LegacyRegistration != timer)
                        {
                            return;
                        }
                        _LegacyRegistration.Dispose();
                        _LegacyRegistration = null;
                    }
                    if (enrollee == null)
                    {
                        OnAddingLegacyDeviceFailed?.Invoke((short)Enum_EngineError.ErrorTimeout);
                        return;
                    }
                    OnAddingLegacyDeviceSucceeded?.Invoke(_HotspotSSID, "", enrollee, "", enrollee, 0, 0, "", false);
                });
                _LegacyRegistration = timer;
                timer.Change(enrollee == null ? LegacyWalkTimeMilliseconds : LegacyEnrollMilliseconds, Timeout.Infinite);
            }
        }

        #endregion

        #region Medium (internal)

        /// <summary>On the air: both radios and My WiFi on.</summary>
        internal bool IsOnAir
        {
            get
            {
                return _SoftwareRadioStatus == Enum_OnOffSwitchStatus.SwitchOn && _HardwareRadioSwitchStatus == Enum_OnOffSwitchStatus.SwitchOn
                    && _MyWiFiOnOffStatus == Enum_OnOffSwitchStatus.SwitchOn;
            }
        }

        /// <summary>This device's view of the peer, or null. Call under the Medium lock.</summary>
        internal Device Find(Controller peer)
        {
            return peer == this ? _MyDevice : _KnownDevices.FirstOrDefault(d => d.Peer == peer);
        }

        /// <summary>This device's view of the peer, made known (and reported as added) when it was not.</summary>
        internal Device Know(Controller peer)
        {
            Device device;
            lock (Medium)
            {
                device = Find(peer);
                if (device != null)
                {
                    return device;
                }
                device = new Device(this, peer) { Discovered = true };
                _KnownDevices.Add(device);
            }
            RaiseDeviceListChanged(new object[] { device }, new object[0], new object[0]);
            return device;
        }

        /// <summary>Asks this Controller's OnReplyRequested handlers one by one; the first answer counts.</summary>
        internal Enum_ReplyRequestResponse AskReply(object sender, Enum_ReplyRequestType requestType)
        {
            _IControllerEvents_OnReplyRequestedEventHandler handlers = OnReplyRequested;
            if (handlers != null)
            {
                foreach (_IControllerEvents_OnReplyRequestedEventHandler handler in handlers.GetInvocationList())
                {
                    Enum_ReplyRequestResponse response;
                    handler(sender, requestType, out response);
                    if (response != Enum_ReplyRequestResponse.Reply_NORESPONSE)
                    {
                        return response;
                    }
                }
            }
            return Enum_ReplyRequestResponse.Reply_NORESPONSE;
        }

        /// <summary>
        /// Provisions a new P2P group with a WPS PIN when both dashboards take part (the peer displays the PIN it
        /// generates, this device's user enters it); otherwise by push button. True when the group may form.
        /// </summary>
        internal bool ProvisionGroup(Service local, Service remote, Controller peer)
        {
            _IControllerEvents_OnRequestingWpsPINEventHandler request = OnRequestingWpsPIN;
            _IControllerEvents_OnDisplayWpsPINEventHandler display = peer.OnDisplayWpsPIN;
            if (request == null || display == null)
            {
                return true;
            }
            string pin;
            lock (_Random)
            {
                pin = _Random.Next(0, 10000000).ToString("D7");
            }
            int sum = 0;
            for (int i = 0; i < 7; i++)
            {
                sum += (pin[i] - '0') * ((i % 2 == 0) ? 3 : 1);
            }
            pin += ((10 - sum % 10) % 10).ToString();

            display(remote, pin);
            string entered;
            request(local, out entered);
            return entered == pin;
        }

        /// <summary>True when this device takes part in a connection with a device other than the one given.</summary>
        internal bool IsInGroupWithOtherThan(Controller peer)
        {
            lock (Medium)
            {
                return _KnownDevices.Any(d => d.Peer != peer && d.IsP2PConnected);
            }
        }

        internal void RaiseConnectionStatusChanged(Service service, Enum_ConnectionStatus newStatus)
        {
            OnConnectionStatusChanged?.Invoke(service, newStatus);
        }

        internal void RaiseEngineError(object sender, Enum_EngineError error)
        {
            OnEngineError?.Invoke(sender, error);
        }

        internal void RaiseDeviceListChanged(object[] added, object[] removed, object[] changed)
        {
            if (added.Length > 0 || removed.Length > 0 || changed.Length > 0)
            {
                DeviceListChanged?.Invoke(added, removed, changed);
            }
        }

        #endregion
    }
}
