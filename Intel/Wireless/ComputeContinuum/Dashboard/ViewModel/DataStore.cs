/*
 * Keeps the dashboard's shared device state for the UI: a dictionary of NodeViewModel entries
 * keyed by DeviceUID, and a lazily built view of the local device, both fed by a Controller.
 * Controller callbacks for device list, connection status and local service state are posted to
 * the WPF dispatcher with BeginInvoke. On the dispatcher the dictionary is updated and the three
 * public events are raised. Device list deltas are applied as removals, then changes, then
 * additions, unless a full rebuild from the controller's DeviceList is pending. The class also
 * relays hot spot profile reads and writes to the controller, and can test for or drop active
 * service connections across all listed devices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MiniDashboardLib;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;
using Intel.Wireless.ComputeContinuum.Dashboard.Interface;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using System.Windows;


namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    /// <summary>
    /// This class will be responsible for storing any shared state (e.g. device list)
    /// </summary>
    public class DataStore : ViewModelBase, IDataStore
    {
        #region Events

        /// <summary>
        /// Raised on the dispatcher with lists of added, updated and removed DeviceUIDs. After a
        /// delta or rebuild it is raised only when at least one list is non-empty; after a
        /// connection change, that service's device is the only updated ID.
        /// </summary>
        public event EventHandler<DeviceListChangedEventArgs> DeviceListChangedEvent;
        /// <summary>
        /// Raised on the dispatcher with the service type and enabled flag passed on unchanged from
        /// the controller.
        /// </summary>
        public event EventHandler<LocalServiceEnabledStateChangedEventArgs> LocalServiceEnabledStateChangedEvent;
        /// <summary>
        /// Raised after DeviceListChangedEvent for the same connection change, and only when the
        /// service and its device are both non-null.
        /// </summary>
        public event EventHandler<ConnectionStatusChangedEventArgs> ConnectionStatusChangedEvent;

        #endregion Events

        /// <summary>
        /// Takes the engine and follows its device list, connection and local service changes.
        /// </summary>
        public DataStore(Controller controller)
        {
            _Controller = controller;
            _AllDevices = new Dictionary<string, NodeViewModel>();

            // Each of these handlers posts its work to the WPF dispatcher before it touches
            // _AllDevices or raises any event.
            _Controller.DeviceListChanged += _controller_DeviceListChanged;
            _Controller.OnConnectionStatusChanged += Controller_ConnectionStatusChanged;
            _Controller.LocalServiceEnabledStateChanged += Controller_LocalServiceEnabledStateChanged;
        }


        #region Event handlers


        #region  Private Methods

        /// <summary>
        /// Only writes an enter and an exit log entry.
        /// </summary>
        private void PanLibrary_RadioChangedEvent()
        {
            Log.WriteToLog("Enter DataStore::PanLibrary_RadioChangedEvent fired from PanLibrary",
                                    Enum_LogEntrySeverity.LogInfo);

            Log.WriteToLog("Exit  DataStore::PanLibrary_RadioChangedEvent fired from PanLibrary",
                                    Enum_LogEntrySeverity.LogInfo);
        }

        #endregion

        #endregion
        #region Property

         #region AllDevices

        public IEnumerable<NodeViewModel> AllDevices
        {
            get
            {
                // A live view of the dictionary's values, not a copy, so later adds and removes
                // show through any reference already handed out.
                return _AllDevices.Values;
            }
        }

        #endregion

        #region Controller

        public Controller Controller
        {
            get
            {
                return _Controller;
            }
        }

        #endregion


        #region LocalDevice

        public NodeViewModel LocalDevice
        {
            get
            {
                // Built on first read from the controller's MyDevice and cached until the setter,
                // or an IsMe device in a list delta, clears it.
                if (_LocalDevice == null)
                {
                    CCDevice localCCDevice = new CCDevice(_Controller.MyDevice);
                    _LocalDevice = new NodeViewModel(localCCDevice);
                }

                if (_LocalDevice != null)
                {
                    Log.WriteToLog(String.Format("Inside DataStore::LocalDevice. Got the local device w/ the name: {0}", _LocalDevice.DisplayName), Enum_LogEntrySeverity.LogInfo);
                }
                else
                {
                    Log.WriteToLog("Inside DataStore::LocalDevice. Failed to get the local device.", Enum_LogEntrySeverity.LogError);
                }

                return _LocalDevice;
            }
            set
            {
                // Any assignment, whatever its value, only drops the cache; the next get builds a
                // fresh NodeViewModel.
                _LocalDevice = null;
            }
        }

        #endregion

        #region LocalDeviceNode

        public Node LocalDeviceNode
        {
            get
            {
                // A new DeviceNode wraps LocalDevice on every read, so two reads never return the
                // same object.
                return new DeviceNode(this.LocalDevice);
            }
        }

        #endregion
        #endregion Property

        #region Methods

        #region Public Methods


        #region GetHotSpotProfile

        /// <summary>
        /// This function pulls the Hot Spot Profile from the controller.
        /// </summary>
        /// <returns>Profile</returns>
        public Profile GetHotSpotProfile()
        {
            string hotspotSSID  = "";
            Enum_IntelAuthMode hotspotSecurity = Enum_IntelAuthMode.IntelAuthMode_UnknownAuth;
            Enum_IntelAlgorithm hotspotEncryption = Enum_IntelAlgorithm.IntelAlgorithm_UnknownAlg;
            Enum_IntelUserAlgorithm hotspotKeyFormat = Enum_IntelUserAlgorithm.IntelUserAlgorithm_Passphrase;
            ushort hotspotMIFSet = 0;
            string hotspotPrimaryKey = "";
            string hotspotSecondaryKey = "";
            string hotspotSSIDname = "";
            string hotspotSecurityname = "";

            // The out arguments replace all nine starting values, so those defaults never reach
            // the Profile.
            this._Controller.GetHotSpotProfileData(out hotspotSSID, out hotspotSecurity, out hotspotEncryption, out hotspotKeyFormat, out hotspotMIFSet, out hotspotPrimaryKey, out hotspotSecondaryKey, out hotspotSSIDname, out hotspotSecurityname);

            // The engine's secondary key (the passphrase) is also the profile's SecondaryKey, the
            // key SetHotSpotProfile hands back.
            Profile profile = new Profile(hotspotSSID, hotspotSecurity, hotspotEncryption, hotspotKeyFormat, hotspotMIFSet, hotspotPrimaryKey,
                hotspotSecondaryKey, hotspotSecondaryKey, hotspotSecurityname);

            return profile;
        }

        #endregion

        #region SetHotSpotProfile

        /// <summary>
        /// This method calls into the controller to set the HotSpot parameters for the user.
        /// </summary>
        /// <param name="profile"></param>
        public void SetHotSpotProfile(Profile profile)
        {
            Log.WriteToLog("Inside ServiceController::SetHotSpotProfile.  About to call COM Controller method SetHotspotCredentials.", Enum_LogEntrySeverity.LogInfo);
            // Only the SSID and SecondaryKey reach the controller; the other profile fields are
            // not passed on.
            this._Controller.SetHotspotCredentials(profile.SSID, profile.SecondaryKey);
        }

        #endregion

        #region FindDevice

        /// <summary>
        /// Finds a device
        /// </summary>
        /// <param name="device"></param>
        /// <returns>the device that was found</returns>
        public NodeViewModel FindDevice(MiniDashboardLib.Device device)
        {
            // Linear scan comparing DeviceUID, which is also the dictionary key. Returns null when
            // nothing matches, for example for an IsMe device, which additions and rebuilds never
            // store.
            foreach (NodeViewModel curNode in this.AllDevices)
            {
                if (curNode.Device.MiniDashDevice.DeviceUID == device.DeviceUID)
                    return curNode;
            }
            return null;
        }

        #endregion

        #region Connections

        /// <summary>
        /// A service counts when it is Connecting, IPConnected or SocketConnected.
        /// includeBasicConnections lets BasicP2PConnection services count, and
        /// includeWiredConnections lets services of devices that are not P2P connected count.
        /// Example: with (false, false), only a non-basic service on a P2P connected device makes
        /// the result true.
        /// </summary>
        public bool DoesConnectionExist(bool includeBasicConnections, bool includeWiredConnections)
        {
            bool connectionExists = false;

            Log.WriteToLog("Inside DataStore::DoesConnectionExist. Checking if devices are connected.", Enum_LogEntrySeverity.LogInfo);

            // Reads the device list through App.DataStore rather than through this instance.
            foreach (NodeViewModel curNode in App.DataStore.AllDevices)
            {
                foreach (CCService service in curNode.Device.SupportedServices)
                {
                    if ((service.MiniDashService.ConnectionStatus == Enum_ConnectionStatus.Connecting ||
                        service.MiniDashService.ConnectionStatus == Enum_ConnectionStatus.IPConnected ||
                        service.MiniDashService.ConnectionStatus == Enum_ConnectionStatus.SocketConnected)
                        )
                    {
                        if (includeBasicConnections || service.MiniDashService.ServiceType != Enum_ServiceType.BasicP2PConnection)
                        {
                            if (includeWiredConnections || service.MiniDashService.Device.IsP2PConnected)
                            {
                                connectionExists = true;
                                // Leaves only the inner loop; the outer loop still visits the
                                // remaining devices, but the result stays true.
                                break;
                            }
                        }
                    }
                }

            }
            Log.WriteToLog("Leaving DataStore::DoesConnectionExist.", Enum_LogEntrySeverity.LogInfo);
            return connectionExists;
        }

        /// <summary>
        ///    Disconnect from all currently connected services
        /// </summary>
        /// <param name="disconnectBasicConnections">whether basic services are disconnected as well</param>
        /// <param name="disconnectWiredConnections">whether services of devices that are not P2P connected are disconnected as well</param>
        public bool DisconnectAll(bool disconnectBasicConnections, bool disconnectWiredConnections)
        {
            bool disconnectedService = false;               // assume initially that there is nothing to disconnect
            Log.WriteToLog("Inside DataStore::DisconnectAllServices. About to disconnect all the existing services.", Enum_LogEntrySeverity.LogInfo);
            // Uses the same three statuses and the same two filters as DoesConnectionExist, but
            // does not stop at the first match. Every matching service is disconnected, and the
            // return value says whether at least one was.
            foreach (NodeViewModel curNode in App.DataStore.AllDevices)
            {
                foreach (CCService curService in curNode.Device.SupportedServices)
                {
                    if (
                        curService.MiniDashService.ConnectionStatus == Enum_ConnectionStatus.Connecting ||
                        curService.MiniDashService.ConnectionStatus == Enum_ConnectionStatus.IPConnected ||
                        ( curService.MiniDashService.ConnectionStatus == Enum_ConnectionStatus.SocketConnected )
                        )
                    {
                        if ( disconnectBasicConnections || curService.MiniDashService.ServiceType != Enum_ServiceType.BasicP2PConnection )
                        {
                            if ( disconnectWiredConnections || curService.MiniDashService.Device.IsP2PConnected )
                            {
                                Log.WriteToLog(string.Format("In DataStore::DisconnectAllServices. Calling currService.MiniDashService.Disconnect(). Disconencting service {0}", curService.GetType()), Enum_LogEntrySeverity.LogInfo);        
                                curService.MiniDashService.Disconnect();
                                disconnectedService = true;        // we found a service to disconnect
                            }                        
                        }

                    }
                }

            }
            Log.WriteToLog("Leaving DataStore::DisconnectAllServices.", Enum_LogEntrySeverity.LogInfo);
            return disconnectedService;
        }

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Delegate types that let BeginInvoke carry the handler arguments over to the dispatcher.
        /// </summary>
        private delegate void InvokeDelegateConnectionStatusChanged(MiniDashboardLib.Service changedService, Enum_ConnectionStatus newStatus);
        private delegate void InvokeDelegateDeviceListChanged(Device[] addedServices, Device[] removedServices, Device[] changedServices);

        private void Controller_AllDevicesChanged(Device[] addedDevices, Device[] removedDevices, Device[] changedDevices)
        {
            Log.WriteToLog(String.Format("Inside DataStore::Controller_AllDevicesChanged().  # addedDevices: {0}; # removedDevices: {1}; # changedDevices: {2}",
                addedDevices.Length, removedDevices.Length, changedDevices.Length),
                Enum_LogEntrySeverity.LogInfo);
            // Posted, not run here: this returns at once, and HandleScanComplete later runs on the
            // UI dispatcher with the same three arrays.
            Application.Current.Dispatcher.BeginInvoke(new InvokeDelegateDeviceListChanged(HandleScanComplete), addedDevices, removedDevices, changedDevices);
        }


        private void Controller_ConnectionStatusChanged(object sender, Enum_ConnectionStatus newStatus)
        {
            // Null when the sender is not a Service; the log then prints "null", and
            // HandleConnectionStatusChanged raises no event.
            MiniDashboardLib.Service changedService = sender as MiniDashboardLib.Service;

            Log.WriteToLog(String.Format("Inside DataStore::Controller_OnConnectionStatusChanged.  deviceName: {0}; service: {1}; newStatus: {2}",
                changedService == null ? "null" : changedService.Device.Name.ToString(),
                changedService == null ? "null" : changedService.ServiceType.ToString(),
                newStatus.ToString()),
                Enum_LogEntrySeverity.LogInfo);
            Application.Current.Dispatcher.BeginInvoke(new InvokeDelegateConnectionStatusChanged(HandleConnectionStatusChanged),
                changedService, newStatus);
        }

        private void Controller_LocalServiceEnabledStateChanged(Enum_ServiceType serviceID, bool isEnabled)
        {
            // The event is checked for null only when the posted action runs, so a handler
            // attached after the callback but before then still receives it.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (LocalServiceEnabledStateChangedEvent != null)
                {
                    LocalServiceEnabledStateChangedEvent(this, new LocalServiceEnabledStateChangedEventArgs(serviceID, isEnabled));
                }
            }));
        }

        private void HandleScanComplete(Device[] addedDevices, Device[] removedDevices, Device[] changedDevices)
        {
            Log.WriteToLog(String.Format("  Enter DataStore::HandleScanComplete(added: {0}, removed: {1}, changed: {2})",
                addedDevices.Length, removedDevices.Length, changedDevices.Length), Enum_LogEntrySeverity.LogInfo);

            // This posts a second time, so the list update runs after this method returns. The
            // exit log below is therefore written before any change to _AllDevices.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // When a rebuild is pending and MyWiFi is enabled, the three arrays are ignored
                // and the whole list is rebuilt from the controller.
                if (App.PanLibrary.IsMyWiFiEnabled && _NeedToReinitDeviceList)
                {
                    Log.WriteToLog("    DataStore::HandleScanComplete - Reinit _AllDevices list", Enum_LogEntrySeverity.LogInfo);
                    ReinitDeviceList();
                    return;
                }

                Log.WriteToLog("    DataStore::HandleScanComplete - Update _AllDevices list", Enum_LogEntrySeverity.LogInfo);

                List<string> addedDeviceIDs = new List<string>();
                List<string> updatedDeviceIDs = new List<string>();
                List<string> removedDeviceIDs = new List<string>();
                CCDevice ccDevice;

                // An ID goes into the reported lists even when the dictionary is not touched, as
                // for an IsMe or a filtered legacy device. Example: removed [A], changed [B with
                // IsMe], added [C legacy, ShowLegacyDevices off] removes A, clears the LocalDevice
                // cache and does not store C; the event then reports added [C], updated [B],
                // removed [A].
                foreach (Device removedDevice in removedDevices)
                {
                    removedDeviceIDs.Add(removedDevice.DeviceUID);

                    //IsMe isn't returning true for own local IP address.  This is risky to code because in this scenario,
                    //    we don't know who's IP address it is, but it's worth just turning off ourselves to be safe.
                    if (removedDevice.IsMe)
                    {
                        LocalDevice = null;
                    }
                    // Remove on a key that is not present returns false without throwing.
                    _AllDevices.Remove(removedDevice.DeviceUID);
                }

                foreach (Device changedDevice in changedDevices)
                {
                    updatedDeviceIDs.Add(changedDevice.DeviceUID);
                    if (changedDevice.IsMe)
                    {
                        LocalDevice = null;
                    }
                    else
                    {
                        ccDevice = new CCDevice(changedDevice);
                        if (_AllDevices.ContainsKey(changedDevice.DeviceUID))
                        {
                            // A changed device that is not already listed is only reported, not
                            // added. An existing NodeViewModel keeps its identity and receives a
                            // new CCDevice.
                            _AllDevices[changedDevice.DeviceUID].Device = ccDevice;
                        }
                    }
                }

                foreach (Device addedDevice in addedDevices)
                {
                    addedDeviceIDs.Add(addedDevice.DeviceUID);
                    if (addedDevice.IsMe)
                    {
                        LocalDevice = null;
                    }
                    else if ( addedDevice.OperatingMode != Enum_OperatingMode.OpModeLegacy || App.DB.ShowLegacyDevices  )
                    {
                        // A duplicate DeviceUID is skipped, so an already listed device keeps its
                        // node and is not refreshed here.
                        if (!_AllDevices.ContainsKey(addedDevice.DeviceUID))
                        {
                            ccDevice = new CCDevice(addedDevice);
                            NodeViewModel newNode = new NodeViewModel(ccDevice);
                            _AllDevices.Add(ccDevice.MiniDashDevice.DeviceUID, newNode);
                        }
                    }
                }

                if (DeviceListChangedEvent != null)
                {
                    //Added this "if" so we don't display a tool tip on initial app launch
                    if (addedDeviceIDs.Count > 0 || updatedDeviceIDs.Count > 0 || removedDeviceIDs.Count > 0)
                    {
                        // The logged counts come from the input arrays; they equal the list counts
                        // because each array entry adds exactly one ID.
                        Log.WriteToLog(String.Format("    DataStore fires DeviceListChangedEvent(added: {0}, changed: {1}, removed: {2})",
                            addedDevices.Length, changedDevices.Length, removedDevices.Length), Enum_LogEntrySeverity.LogInfo);
                        DeviceListChangedEvent(this, new DeviceListChangedEventArgs(addedDeviceIDs, updatedDeviceIDs, removedDeviceIDs));
                    }
                }
            })
            );
            Log.WriteToLog(String.Format("  Exit  DataStore::HandleScanComplete(added: {0}, removed: {1}, changed: {2})",
                addedDevices.Length, removedDevices.Length, changedDevices.Length), Enum_LogEntrySeverity.LogInfo);
        }

        private void HandleConnectionStatusChanged(MiniDashboardLib.Service changedService, Enum_ConnectionStatus newStatus)
        {
            Log.WriteToLog(String.Format("Enter DataStore::HandleConnectionStatusChanged({0}, {1})", changedService, newStatus), Enum_LogEntrySeverity.LogInfo);

            // The connection change is first reported as an update to the service's device, with
            // empty added and removed lists, and only then raised as ConnectionStatusChangedEvent.
            if ((DeviceListChangedEvent != null) && (changedService != null) && (changedService.Device != null))
            {
                var addedDeviceIDs = new List<string>();
                var updatedDeviceIDs = new List<string>();
                var removedDeviceIDs = new List<string>();

                updatedDeviceIDs.Add(changedService.Device.DeviceUID);
                Log.WriteToLog("Raise DataStore::DeviceListChangedEvent()", Enum_LogEntrySeverity.LogInfo);
                DeviceListChangedEvent(this, new DeviceListChangedEventArgs(addedDeviceIDs, updatedDeviceIDs, removedDeviceIDs));
            }

            if ((changedService != null) && (changedService.Device != null) && (ConnectionStatusChangedEvent != null))
            {
                Log.WriteToLog("Raise DataStore::ConnectionStatusChangedEvent()", Enum_LogEntrySeverity.LogInfo);
                ConnectionStatusChangedEvent(this, new ConnectionStatusChangedEventArgs(changedService, newStatus));
            }

            Log.WriteToLog(String.Format("Exit  DataStore::HandleConnectionStatusChanged({0}, {1})", changedService, newStatus), Enum_LogEntrySeverity.LogInfo);
        }

        /// <summary>
        /// Runs on the caller's thread without dispatching; when called from HandleScanComplete it
        /// is already on the dispatcher.
        /// </summary>
        public void ReinitDeviceList()
        {
            var addedDeviceIDs = new List<string>();
            var updatedDeviceIDs = new List<string>();
            var removedDeviceIDs = new List<string>();

            foreach (NodeViewModel curNode in AllDevices)
            {
                // Every previously listed ID is reported as removed and every rebuilt one as
                // added, even when a device appears in both. updatedDeviceIDs always stays empty.
                removedDeviceIDs.Add(curNode.Device.MiniDashDevice.DeviceUID);
            }

            _AllDevices.Clear();

            Log.WriteToLog(String.Format("  Inside DataStore::ReinitDeviceList().  # devices: {0} (including ME device).", _Controller.DeviceList.Length), Enum_LogEntrySeverity.LogInfo);

            CCDevice ccDevice;
            NodeViewModel newNode;

            foreach (Device device in _Controller.DeviceList)
            {
                if (!device.IsMe)
                {
                    if ( device.OperatingMode != Enum_OperatingMode.OpModeLegacy || App.DB.ShowLegacyDevices  )
                    {
                        ccDevice = new CCDevice(device);
                        newNode = new NodeViewModel(ccDevice);
                        // Add throws if DeviceList holds two devices with the same DeviceUID.
                        _AllDevices.Add(ccDevice.MiniDashDevice.DeviceUID, newNode);
                        addedDeviceIDs.Add(ccDevice.MiniDashDevice.DeviceUID);
                    }
                }
            }

            // Reset only after the rebuild loop finishes without throwing.
            _NeedToReinitDeviceList = false;

            if (DeviceListChangedEvent != null)
            {
                if (addedDeviceIDs.Count > 0 || updatedDeviceIDs.Count > 0 || removedDeviceIDs.Count > 0)
                {
                    Log.WriteToLog(String.Format("DataStore::ReinitDeviceList() fires DeviceListChangedEvent (added: {0}, changed: {1}, removed: {2})", addedDeviceIDs.Count, updatedDeviceIDs.Count, removedDeviceIDs.Count), Enum_LogEntrySeverity.LogInfo);
                    DeviceListChangedEvent(this, new DeviceListChangedEventArgs(addedDeviceIDs, updatedDeviceIDs, removedDeviceIDs));
                }
            }

        }

        private void _controller_DeviceListChanged(object[] added, object[] removed, object[] changed)
        {
            // OfType drops elements that are not Device, so the arrays passed on can be shorter
            // than the controller's.
            Controller_AllDevicesChanged(added.OfType<Device>().ToArray(), removed.OfType<Device>().ToArray(), changed.OfType<Device>().ToArray());
        }

        private void _controller_AllDevicesChanged(object[] added, object[] removed, object[] changed)
        {
            // Same conversion as _controller_DeviceListChanged.
            Controller_AllDevicesChanged(added.OfType<Device>().ToArray(), removed.OfType<Device>().ToArray(), changed.OfType<Device>().ToArray());
        }

        #endregion
        #endregion Methods

        #region Data Member

        #region Private Data members

        /// <summary>
        /// Set once in the constructor; every subscription and every controller call goes through
        /// it.
        /// </summary>
        private Controller _Controller;
        /// <summary>
        /// Keyed by DeviceUID. Additions and rebuilds skip IsMe devices and, unless
        /// App.DB.ShowLegacyDevices is true, legacy-mode devices.
        /// </summary>
        private Dictionary<string, NodeViewModel> _AllDevices;
        private NodeViewModel _LocalDevice;
        /// <summary>
        /// While this is true and MyWiFi is enabled, the next scan result triggers ReinitDeviceList
        /// instead of a delta update, and ReinitDeviceList sets it back to false.
        /// </summary>
        private bool _NeedToReinitDeviceList = false;
        #endregion

        #endregion Data Member
    }
}
