/*
 * Wraps a MiniDashboardLib.Controller engine for the dashboard. It caches the engine's on/off
 * states for the adapter, both radios, MyWiFi, hotspot and ICS in static fields, and re-raises
 * their changes as plain .NET events. Engine callbacks arrive on whatever thread the engine uses;
 * each status callback logs, then queues work on the WPF dispatcher, where an Update method
 * rewrites the cached flag and raises the matching event. Property setters work the other way,
 * pushing a switch value into the engine, mostly through a queued dispatcher call, and the
 * engine's later status callback sets the cached value again. Reply requests from the engine block
 * the calling thread until a dialog on the UI thread has been answered.
 */
using System.Threading;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using Application = System.Windows.Application;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Model
{
    /// <summary>
    /// Implements IPanLibrary. The controller reference and every cached flag are static, so a
    /// second instance would rebind the shared controller and share the same flags with the first.
    /// The events are instance members and are not shared.
    /// </summary>
    public class PanLibrary : Intel.Wireless.ComputeContinuum.Dashboard.Interface.IPanLibrary
    {
        /// <summary>
        /// Engine reference assigned by the constructor. Every property and command below reads or
        /// writes it, so no member may be used before construction.
        /// </summary>
        private static MiniDashboardLib.Controller _Controller;
        /// <summary>
        /// Cached MyWiFi switch, true after the engine last reported SwitchOn or after the setter
        /// stored true. The public getter combines it with both radio flags.
        /// </summary>
        private static bool _IsMyWiFiEnabled;
        private static bool _IsHotSpotEnabled;
        private static bool _IsICSEnabled;
        /// <summary>
        /// Set only by UpdateIsAdapterAvailableStatus, and false until the engine first reports
        /// SwitchOn.
        /// </summary>
        private static bool _IsAdapterAvailable;
        /// <summary>
        /// The hardware and software radio flags gate IsMyWiFiEnabled: either one false forces that
        /// getter to false.
        /// </summary>
        private static bool _IsHardwareRadioEnabled;
        private static bool _IsSoftwareRadioEnabled;

        #region public event defintion
        /// <summary>
        /// Raised with ScanStarted or ScanCompleted directly on the engine's callback thread,
        /// without marshalling to the dispatcher, so UI subscribers must marshal for themselves.
        /// </summary>
        public event System.Action<ScanStatus> ScanStatusChangedEvent;
        public event System.Action AdapterAvailableStatusChangedEvent;
        /// <summary>
        /// Raised whenever a radio or MyWiFi flag is updated, and also by the IsMyWiFiEnabled
        /// setter before the engine confirms the change.
        /// </summary>
        public event System.Action RadioChangedEvent;
        public event System.Action HotSpotChangedEvent;
        public event System.Action ICSChangedEvent;
        #endregion

        /// <summary>
        /// Takes the engine and follows the states it reports (it reports them all once the
        /// dashboard is ready).
        /// </summary>
        public PanLibrary(MiniDashboardLib.Controller controller)
        {
            _Controller = controller;

            // Handlers are attached before any state is known. The cached flags stay false until
            // the matching callback runs, so reads made right after construction return false.
            _Controller.OnEngineError += Controller_OnEngineError;
            _Controller.OnReplyRequested += Controller_OnReplyRequested;
            _Controller.OnDiscoveryStarted += Controller_OnDiscoveryStarted;
            _Controller.OnDiscoveryEnded += Controller_OnDiscoveryEnded;
            _Controller.OnAdapterAvailableStatusChanged += Controller_AdapterAvailableStatusChanged;
            _Controller.OnSoftwareRadioStatusChanged += Controller_SoftwareRadioStatusChanged;
            _Controller.OnHardwareRadioStatusChanged += Controller_HardwareRadioStatusChanged;
            _Controller.OnMyWiFiOnOffStatusChanged += Controller_MyWiFiOnOffStatusChanged;
            _Controller.OnICSEnabledStatusChanged += Controller_ICSEnabledStatusChanged;
            _Controller.OnHotSpotStatusChanged += Controller_HotSpotStatusChanged;
        }

        /// <summary>
        /// Logs an engine error with context chosen by the sender's type. A Controller gives the
        /// bare error, a Device adds its name, and a Service adds the device name and service type.
        /// The checks run in that order and only the first match logs, so a sender of any other
        /// type, or null, logs nothing. The log write is queued on the dispatcher and lands after
        /// this handler returns.
        /// </summary>
        private void Controller_OnEngineError(object sender, MiniDashboardLib.Enum_EngineError error)
        {
            string errorMsg;

            MiniDashboardLib.Controller controller = sender as MiniDashboardLib.Controller;
            MiniDashboardLib.Device device = sender as MiniDashboardLib.Device;
            MiniDashboardLib.Service service = sender as MiniDashboardLib.Service;

            if (controller != null)
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(
                    new MethodInvoker(() =>
                    {
                        errorMsg = "Error: " + error.ToString();
                        Common.Log.WriteToLog(errorMsg, MiniDashboardLib.Enum_LogEntrySeverity.LogError);                        
                    }));
            }
            else if (device != null)
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(
                    new MethodInvoker(() =>
                    {
                        errorMsg = device.Name + "\r\nError: " + error.ToString();
                        Common.Log.WriteToLog(errorMsg, MiniDashboardLib.Enum_LogEntrySeverity.LogError);                        
                    }));
            }
            else if (service != null)
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(
                    new MethodInvoker(() =>
                    {
                        // The device name and service type are read inside the queued call, when
                        // the dispatcher runs it, not at the moment the error was raised.
                        errorMsg = service.Device.Name + "\r\nService: " + service.ServiceType.ToString() + "\r\nError: " + error.ToString();
                        Common.Log.WriteToLog(errorMsg, MiniDashboardLib.Enum_LogEntrySeverity.LogError);                        
                    }));
            }

            
        }

        /// <summary>
        /// Answers the engine's yes/no requests through the out parameter. The response starts as
        /// Reply_NORESPONSE. It stays that way for any request type the switch does not handle, and
        /// for a connect request whose sender is not a Service or whose device node is not found.
        /// </summary>
        private void Controller_OnReplyRequested(object sender, MiniDashboardLib.Enum_ReplyRequestType requestType, out MiniDashboardLib.Enum_ReplyRequestResponse response)
        {
            Common.Log.WriteToLog(String.Format("Inside PanLibrary::Controller_OnReplyRequested.  requestType: {0}", requestType.ToString()),
                MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);

            response = MiniDashboardLib.Enum_ReplyRequestResponse.Reply_NORESPONSE;
            bool showDiffGroupWarning = false;

            switch (requestType)
            {
                // This is the first message in the Dashboard
                case MiniDashboardLib.Enum_ReplyRequestType.IsDashboardReady:
                    // The dashboard reports itself ready only when at least one device is known.
                    // With zero devices it answers Reply_IDNO.
                    response = ((App.HomeViewModel.GetDeviceCount() > 0) ? 
                        MiniDashboardLib.Enum_ReplyRequestResponse.Reply_IDYES :
                        MiniDashboardLib.Enum_ReplyRequestResponse.Reply_IDNO);
                    break;

                //Case "Connect to service" (Firmware request)
                case MiniDashboardLib.Enum_ReplyRequestType.ConnectToService:
                // Both connect variants share one path; the DiffGroup variant only adds a warning
                // to the invitation dialog.
                case MiniDashboardLib.Enum_ReplyRequestType.ConnectToServiceDiffGroup:
                    {
                        MiniDashboardLib.Service service = sender as MiniDashboardLib.Service;
                        if (service != null)
                        {
                            // retval carries the dialog's answer out of the dispatcher callback,
                            // because C# lambdas cannot capture an out parameter such as response.
                            MiniDashboardLib.Enum_ReplyRequestResponse retval = response;
                            bool bDone = false;
                            // The dialog must run on the UI thread, but the engine expects the
                            // answer synchronously, so the work is queued and this thread waits
                            // for it in the loop below.
                            Application.Current.Dispatcher.BeginInvoke(new MethodInvoker(delegate
                            {
                                ViewModel.Node node = App.HomeViewModel.FindDeviceNode(service.Device.DeviceUID);
                                if (node != null)
                                {
                                    // Any service type other than Chat or FileSharing keeps the
                                    // Connect invitation.
                                    View.Dialogs.InvitationType invitationType = View.Dialogs.InvitationType.Connect;
                                    switch (service.ServiceType)
                                    {
                                        case MiniDashboardLib.Enum_ServiceType.Chat:
                                            invitationType = View.Dialogs.InvitationType.Chat;
                                            break;
                                        case MiniDashboardLib.Enum_ServiceType.FileSharing:
                                            invitationType = View.Dialogs.InvitationType.FileTransfer;
                                            break;
                                    }

                                    // For file sharing, an open file-sharing window for this
                                    // device is closed before asking, so the new invitation
                                    // replaces it.
                                    if (service.ServiceType == MiniDashboardLib.Enum_ServiceType.FileSharing)
                                    {
                                        //Cancel any pending Request Connection
                                        App.ServiceController.CloseActiveServiceWindow(node.DVM, MiniDashboardLib.Enum_ServiceType.FileSharing);
                                    }

                                    if (requestType == MiniDashboardLib.Enum_ReplyRequestType.ConnectToServiceDiffGroup)
                                    {
                                        showDiffGroupWarning = true;
                                    }

                                    View.Dialogs.DialogButtonType reply = View.Dialogs.CCDashDialog.ShowInvitationDlg(node, invitationType, showDiffGroupWarning);
                                    // Only the three accept buttons count as yes; any other button
                                    // result gives Reply_IDNO.
                                    if (reply == View.Dialogs.DialogButtonType.ReceiveFiles ||
                                        reply == View.Dialogs.DialogButtonType.StartChat ||
                                        reply == View.Dialogs.DialogButtonType.EstablishConnection)
                                    {
                                        //reply back so the service can start running
                                        retval = MiniDashboardLib.Enum_ReplyRequestResponse.Reply_IDYES;
                                    }
                                    else
                                    {
                                        retval = MiniDashboardLib.Enum_ReplyRequestResponse.Reply_IDNO;
                                    }
                                }
                                else
                                {
                                    Common.Log.WriteToLog("Inside PanLibrary::Controller_OnReplyRequested.  Failed to find corresponding node.",
                                        MiniDashboardLib.Enum_LogEntrySeverity.LogError);
                                }

                                // this will unblock the outer thread
                                bDone = true;
                            }));
                            // Polls every 250 ms; for example, a dialog left open for 3 seconds
                            // keeps the engine's thread here for about 12 sleeps. bDone is also
                            // set when the node lookup fails, so the wait ends and the answer
                            // stays Reply_NORESPONSE.
                            while (!bDone)
                            {
                                // loop until thread is finished - give this thread up a sec to free up
                                Thread.Sleep(250);
                            }

                            response = retval;
                        }
                        else
                        {
                            Common.Log.WriteToLog("Inside PanLibrary::Controller_OnReplyRequested.  Failed to find service.",
                                MiniDashboardLib.Enum_LogEntrySeverity.LogError);
                        }
                    }
                    break;
            }

            // Logged for every request, handled or not, so the log shows Reply_NORESPONSE for
            // request types the switch ignores.
            Common.Log.WriteToLog(String.Format("Inside PanLibrary::Controller_OnReplyRequested.  response: {0}", response.ToString()),
                MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
        }

        /// <summary>
        /// Forwards the engine's discovery start as ScanStarted. With no subscribers the
        /// notification is dropped, not stored for later.
        /// </summary>
        private void Controller_OnDiscoveryStarted()
        {
            if (ScanStatusChangedEvent != null)
            {
                Common.Log.WriteToLog(string.Format("PanLibrary.Controller_OnDiscoveryEnded() - about to raise ScanStatusChangedEvent({0}).", ScanStatus.ScanStarted),
                       MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);

                ScanStatusChangedEvent(ScanStatus.ScanStarted);
            }
        }
        /// <summary>
        /// Reports ScanCompleted; together with the start notification it brackets one discovery
        /// run begun by StartScan.
        /// </summary>
        private void Controller_OnDiscoveryEnded()
        {
            if (ScanStatusChangedEvent != null)
            {
                Common.Log.WriteToLog(string.Format("PanLibrary.Controller_OnDiscoveryEnded() - about to raise ScanStatusChangedEvent({0}).", ScanStatus.ScanCompleted),
                       MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);

                ScanStatusChangedEvent(ScanStatus.ScanCompleted);
            }
        }

        /// <summary>
        /// Effective MyWiFi state: true only when the hardware radio, the software radio and the
        /// MyWiFi switch are all on. For example, hardware on, software off and MyWiFi on gives
        /// false, so MyWiFi reads as off while a radio is disabled.
        /// </summary>
        public bool IsMyWiFiEnabled
        {
            get
            {
                return _IsHardwareRadioEnabled && _IsSoftwareRadioEnabled && _IsMyWiFiEnabled;
            }
            set
            {
                string logMessage = string.Format("PanLibrary.IsMyWiFiEnabled setter (value = {0})", value);
                Common.Log.WriteToLog(logMessage, MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);

                // The cache is written before any engine call, so the getter can report the new
                // value before the engine confirms it through Controller_MyWiFiOnOffStatusChanged.
                _IsMyWiFiEnabled = value;

                // Turning on has two paths. If the software radio is not on, only the radio is
                // switched on and MyWiFiOnOffStatus is not written here; if the radio is already
                // on, MyWiFi itself is switched on. Turning off writes SwitchOff to MyWiFi and
                // leaves the radio as it is.
                if (value)
                {
                    // These engine writes run directly on the caller's thread, unlike the hotspot
                    // and ICS setters, which queue theirs on the dispatcher.
                    if (_Controller.SoftwareRadioStatus != MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn)
                    {
                        Common.Log.WriteToLog(string.Format("Inside PanLibrary::IsMyWiFiEnabled.  About to call COM Controller method SoftwareRadioStatus with a value of {0}",
                                    MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn.ToString()), MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);

                        _Controller.SoftwareRadioStatus = MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn;
                    }
                    else
                    {
                        Common.Log.WriteToLog(string.Format("Inside PanLibrary::IsMyWiFiEnabled.  About to call COM Controller method MyWiFiOnOffStatus with a value of {0}",
                                    MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn.ToString()), MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);

                        _Controller.MyWiFiOnOffStatus = MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn;
                    }
                }
                else
                {
                    Common.Log.WriteToLog(string.Format("Inside PanLibrary::IsMyWiFiEnabled.  About to call COM Controller method MyWiFiOnOffStatus with a value of {0}",
                                MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOff.ToString()), MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
                    
                    _Controller.MyWiFiOnOffStatus = MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOff;
                }

                // Notify anyone that might be listening. Keeping this here because UpdateIsMyWifiEnabled used to be async.
                if (RadioChangedEvent != null)
                {
                    Common.Log.WriteToLog(string.Format("PanLibrary.IsMyWiFiEnabled raises RadioChangedEvent"), MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);

                    RadioChangedEvent();
                }
            }
        }

        /// <summary>
        /// Read live from the engine on every call instead of cached, so it needs no status
        /// callback.
        /// </summary>
        public bool IsConnecting
        {
            get
            {
                return (_Controller.IsConnecting);
            }
        }

        /// <summary>
        /// Read/Write method which checks the status of a favorite device
        /// </summary>
        public bool FavoriteDevicesUponConnection
        {
            // Any engine status other than SwitchOn, not only SwitchOff, reads as false.
            get
            {
                if (_Controller.FavoriteIsIndicated != MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            set
            {
                _Controller.FavoriteIsIndicated = value ? MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn : MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOff;
            }
        }

        /// <summary>
        /// Getter returns the cached flag. The setter writes it at once, and the engine's hotspot
        /// callback later overwrites it with the confirmed state.
        /// </summary>
        public bool IsHotSpotEnabled
        {
            get
            {
                return _IsHotSpotEnabled;
            }
            set
            {
                // Set the member to match
                _IsHotSpotEnabled = value;

                // Notify anyone that might be listening. Keeping this here because UpdateIsHotSpotEnabled used to be async.
                if (HotSpotChangedEvent != null)
                {
                    HotSpotChangedEvent();
                }

                // The engine call and the optional warning dialog are queued, so the setter
                // returns before the engine is switched, and listeners have already seen
                // HotSpotChangedEvent for the requested value. The warning appears only when
                // turning on and the stored DontShowHotSpotPopup setting is false.
                Application.Current.Dispatcher.BeginInvoke(new MethodInvoker(() =>
                {
                    if (value)
                    {
                        // Turn hotspot on
                        Common.Log.WriteToLog(string.Format("Inside PanLibrary::IsHotSpotEnabled.  About to call COM Controller method HotSpotStatus with a value of {0}",
                                    MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn.ToString()), MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
                        _Controller.HotSpotStatus = MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn;
                        if (!App.DB.DontShowHotSpotPopup)
                        {
                            View.Dialogs.MessageBoxView.ShowMessageBox(Application.Current.MainWindow, MessageBoxButton.OK, string.Empty,
                                (string)Application.Current.FindResource("MainUI_HotSpotOnWarning"), null, null, View.Dialogs.DontShowThisMessageAgainEnum.HotSpot);
                        }
                    }
                    else
                    {
                        // Turn hotspot off
                        Common.Log.WriteToLog(string.Format("Inside PanLibrary::IsHotSpotEnabled.  About to call COM Controller method HotSpotStatus with a value of {0}",
                                    MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOff.ToString()), MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
                        _Controller.HotSpotStatus = MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOff;
                    }
                }));
            }
        }

        /// <summary>
        /// Follows the same order as IsHotSpotEnabled: cache, event, then a queued engine call,
        /// with a warning on enable unless DontShowICSPopup is set. HandleHotSpotStatusChanged also
        /// drives this setter.
        /// </summary>
        public bool IsICSEnabled
        {
            get
            {
                return _IsICSEnabled;
            }
            set
            {
                // Set the member to match
                _IsICSEnabled = value;

                // Notify anyone that might be listening. Keeping this here because UpdateIsICSEnabled used to be async.
                if (ICSChangedEvent != null)
                {
                    Common.Log.WriteToLog("PanLibrary - Fire ICSChangedEvent", MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
                    ICSChangedEvent();
                }

                Application.Current.Dispatcher.BeginInvoke(new MethodInvoker(() =>
                {
                    if (value)
                    {
                        // Turn ICS on
                        Common.Log.WriteToLog(string.Format("Inside PanLibrary::IsICSEnabled.  About to call COM Controller method ICSEnabledStatus with a value of {0}",
                                    MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn.ToString()), MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
                        _Controller.ICSEnabledStatus = MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn;
                        if (!App.DB.DontShowICSPopup)
                        {
                            View.Dialogs.MessageBoxView.ShowMessageBox(Application.Current.MainWindow, MessageBoxButton.OK, string.Empty,
                                (string)Application.Current.FindResource("MainUI_ICSOnWarning"), null, null, View.Dialogs.DontShowThisMessageAgainEnum.InternetConnectionSharing);
                        }
                    }
                    else
                    {
                        // Turn ICS off
                        Common.Log.WriteToLog(string.Format("Inside PanLibrary::IsICSEnabled.  About to call COM Controller method ICSEnabledStatus with a value of {0}",
                                    MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOff.ToString()), MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
                        _Controller.ICSEnabledStatus = MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOff;
                    }
                }));
            }
        }

        #region non-UI Status members

        /// <summary>
        /// Read-only cached value; it changes only through the engine's adapter callback.
        /// </summary>
        public bool IsAdapterAvailable
        {
            get
            {
                return _IsAdapterAvailable;
            }
        }

        /// <summary>
        /// Read-only; only the engine's hardware radio callback updates it.
        /// </summary>
        public bool IsHardwareRadioEnabled
        {
            get
            {
                return _IsHardwareRadioEnabled;
            }
        }

        /// <summary>
        /// Private switch for the software radio: it stores the flag, raises RadioChangedEvent,
        /// then queues the SoftwareRadioStatus write. The engine's software radio callback later
        /// sets the flag again through UpdateIsSoftwareRadioEnabled.
        /// </summary>
        private bool IsSoftwareRadioEnabled
        {
            get { return _IsSoftwareRadioEnabled; }
            set
            {
                // Set the member to match
                _IsSoftwareRadioEnabled = value;

                // Notify anyone that might be listening. Keeping this here because UpdateIsSoftwareRadioEnabled used to be async.
                if (RadioChangedEvent != null)
                {
                    RadioChangedEvent();
                }

                Application.Current.Dispatcher.BeginInvoke(new MethodInvoker(() =>
                {
                    if (value)
                    {
                        // Turn Software Radio on
                        Common.Log.WriteToLog(string.Format("Inside PanLibrary::IsSoftwareRadioEnabled.  About to call COM Controller method SoftwareRadioStatus with a value of {0}",
                                    MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn.ToString()), MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
                        _Controller.SoftwareRadioStatus = MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn;
                    }
                    else
                    {
                        // Turn Software Radio off
                        Common.Log.WriteToLog(string.Format("Inside PanLibrary::IsSoftwareRadioEnabled.  About to call COM Controller method SoftwareRadioStatus with a value of {0}",
                                    MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOff.ToString()), MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
                        _Controller.SoftwareRadioStatus = MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOff;
                    }
                }));
            }
        }

        /// <summary>
        /// The getter reads the engine directly, but the setter queues its write. Reading right
        /// after setting can therefore return the old name until the dispatcher has run the queued
        /// call.
        /// </summary>
        public string AdvertisedName
        {
            get
            {
                return _Controller.AdvertisedName;
            }
            set
            {
                Application.Current.Dispatcher.BeginInvoke(new MethodInvoker(() =>
                {
                    _Controller.AdvertisedName = value;
                }));
            }
        }

        #endregion

        /// <summary>
        /// Only queues StartDiscovery. ScanStatusChangedEvent fires later, when the engine reports
        /// that discovery has started and ended.
        /// </summary>
        public void StartScan()
        {
            Application.Current.Dispatcher.BeginInvoke(new MethodInvoker(() =>
            {
                Common.Log.WriteToLog("Inside PanLibrary::StartScan.  About to call COM Controller method StartDiscovery.",
                    MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
                //Start discovering the other computers
                _Controller.StartDiscovery();            
            }));
        }
        
        #region Handlers
        
        /// <summary>
        /// Two delegate types with the same signature. Dispatcher.BeginInvoke takes a Delegate plus
        /// arguments, so a concrete delegate instance is needed to pass newStatus through.
        /// </summary>
        private delegate void InvokeAdatperAvailableStatusChangedDelegate(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus);
        private delegate void InvokeSwitchStatusChangedDelegate(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus);

        /// <summary>
        /// The engine callbacks below share one pattern: log on the engine's thread, then queue the
        /// matching Handle method with the status. Cached flags changed by the engine are therefore
        /// written on the dispatcher thread.
        /// </summary>
        private void Controller_AdapterAvailableStatusChanged(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus)
        {
            Common.Log.WriteToLog(String.Format("Inside PanLibrary::Controller_AdapterAvailableStatusChanged.  newStatus: {0}", newStatus.ToString()),
                MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);

            Application.Current.Dispatcher.BeginInvoke(new InvokeAdatperAvailableStatusChangedDelegate(HandleAdapterAvailableStatusChanged), newStatus);
        }

        private void Controller_SoftwareRadioStatusChanged(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus)
        {
            Common.Log.WriteToLog(String.Format("Inside PanLibrary::Controller_SoftwareRadioStatusChanged.  newStatus: {0}", newStatus.ToString()),
                MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);

            Application.Current.Dispatcher.BeginInvoke(new InvokeSwitchStatusChangedDelegate(HandleSoftwareRadioStatusChanged), newStatus);
        }


        private void Controller_HardwareRadioStatusChanged(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus)
        {
            Common.Log.WriteToLog(String.Format("Inside PanLibrary::Controller_HardwareRadioStatusChanged.  newStatus: {0}", newStatus.ToString()),
                MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);

            Application.Current.Dispatcher.BeginInvoke(new InvokeSwitchStatusChangedDelegate(HandleHardwareRadioStatusChanged), newStatus);
        }


        private void Controller_MyWiFiOnOffStatusChanged(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus)
        {
            Common.Log.WriteToLog(String.Format("Inside PanLibrary::Controller_MyWiFiOnOffStatusChanged.  newStatus: {0}", newStatus.ToString()),
                MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);

            Application.Current.Dispatcher.BeginInvoke(new InvokeSwitchStatusChangedDelegate(HandleMyWiFiStatusChanged), newStatus);
        }

        private void Controller_ICSEnabledStatusChanged(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus)
        {
            Common.Log.WriteToLog(String.Format("Inside PanLibrary::Controller_ICSEnabledStatusChanged.  newStatus: {0}", newStatus.ToString()),
                MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);

            Application.Current.Dispatcher.BeginInvoke(new InvokeSwitchStatusChangedDelegate(HandleICSStatusChanged), newStatus);
        }

        private void Controller_HotSpotStatusChanged(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus)
        {
            Common.Log.WriteToLog(String.Format("Inside PanLibrary::Controller_HotSpotStatusChanged.  newStatus: {0}", newStatus.ToString()),
                MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);

            Application.Current.Dispatcher.BeginInvoke(new InvokeSwitchStatusChangedDelegate(HandleHotSpotStatusChanged), newStatus);
        }

        #endregion

        #region Status Asynchronous Handling

        /// <summary>
        /// Adds a second dispatcher hop before updating. UpdateIsAdapterAvailableStatus already
        /// raises AdapterAvailableStatusChangedEvent, and the event is raised once more right after
        /// it, so subscribers get two notifications for each adapter change and must tolerate
        /// repeats.
        /// </summary>
        private void HandleAdapterAvailableStatusChanged(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus)
        {
            Application.Current.Dispatcher.BeginInvoke(new MethodInvoker(() =>
            {
                Common.Log.WriteToLog(String.Format("Inside PanLibrary::HandleAdapterAvailableStatusChanged.  About to call COM Controller method MyWiFiOnOffStatus with a value of {0}",
                              MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn.ToString()), MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);

                UpdateIsAdapterAvailableStatus(newStatus);
                if (AdapterAvailableStatusChangedEvent != null)
                {
                    AdapterAvailableStatusChangedEvent();
                }
            }));
        }

        /// <summary>
        /// Runs on the dispatcher thread and only forwards to the Update method, which maps
        /// SwitchOn to true and anything else to false.
        /// </summary>
        private void HandleSoftwareRadioStatusChanged(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus)
        {
            // Rely on the COM object to notify me, causing me to ask it for its current state.
            UpdateIsSoftwareRadioEnabled(newStatus);
        }

        private void HandleHardwareRadioStatusChanged(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus)
        {
            // Rely on the COM object to notify me, causing me to ask it for its current state.
            UpdateIsHardwareRadioEnabled(newStatus);
        }

        private void HandleMyWiFiStatusChanged(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus)
        {
            // Rely on the COM object to notify me, causing me to ask it for its current state.
            UpdateIsMyWiFiEnabled(newStatus);
        }

        /// <summary>
        /// Caches the hotspot state and keeps ICS tied to it. Hotspot SwitchOn with ICS off and
        /// AutomaticallyEnableICS set turns ICS on. Any status other than SwitchOn turns ICS off,
        /// even when it is already off, and that still queues a SwitchOff call and raises
        /// ICSChangedEvent. Hotspot on with ICS already on, or with auto-enable unset, leaves ICS
        /// as it is.
        /// </summary>
        private void HandleHotSpotStatusChanged(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus)
        {
            // Rely on the COM object to notify me, causing me to ask it for its current state.
            Common.Log.WriteToLog("PanLibrary - Enter HandleHotSpotStatusChanged()", MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
            UpdateIsHotSpotEnabled(newStatus);
            // The hotspot flag is cached first, so ICSChangedEvent listeners that read
            // IsHotSpotEnabled see the new state.
            if(newStatus == MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn && !App.PanLibrary.IsICSEnabled && App.DB.AutomaticallyEnableICS)
            {
                // Going through the setter instead of UpdateIsICSEnabled sends the change to the
                // engine and may show the ICS warning dialog.
                this.IsICSEnabled = true;
            }
            else if(newStatus != MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn)
            {
                this.IsICSEnabled = false;
            }
            Common.Log.WriteToLog("PanLibrary - Exit HandleHotSpotStatusChanged()", MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
        }

        private void HandleICSStatusChanged(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus)
        {
            // Rely on the COM object to notify me, causing me to ask it for its current state.
            UpdateIsICSEnabled(newStatus);
        }

        #endregion

        #region Update Status

        /// <summary>
        /// Each Update method maps only SwitchOn to true and every other status to false. It then
        /// raises its event whether or not the flag actually changed.
        /// </summary>
        private void UpdateIsAdapterAvailableStatus(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus)
        {
            if (newStatus == MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn)
            {
                _IsAdapterAvailable = true;
            }
            else
            {
                _IsAdapterAvailable = false;
            }

            if (AdapterAvailableStatusChangedEvent != null)
            {
                AdapterAvailableStatusChangedEvent();
            }
        }

        /// <summary>
        /// Feeds IsMyWiFiEnabled, which is why it raises RadioChangedEvent instead of an event of
        /// its own.
        /// </summary>
        private void UpdateIsSoftwareRadioEnabled(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus)
        {
            if (newStatus == MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn)
            {
                _IsSoftwareRadioEnabled = true;
            }
            else
            {
                _IsSoftwareRadioEnabled = false;
            }

            if (RadioChangedEvent != null)
            {
                RadioChangedEvent();
            }
        }

        /// <summary>
        /// Turning the hardware radio off makes IsMyWiFiEnabled false without touching the MyWiFi
        /// flag, so turning it back on restores the previous effective state.
        /// </summary>
        private void UpdateIsHardwareRadioEnabled(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus)
        {
            if (newStatus == MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn)
            {
                _IsHardwareRadioEnabled = true;
            }
            else
            {
                _IsHardwareRadioEnabled = false;
            }

            if (RadioChangedEvent != null)
            {
                RadioChangedEvent();
            }
        }

        /// <summary>
        /// Writes the MyWiFi flag that the getter combines with the radios; a SwitchOn here still
        /// reads as off while either radio is off.
        /// </summary>
        private void UpdateIsMyWiFiEnabled(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus)
        {
            Common.Log.WriteToLog(string.Format("  Enter PanLibrary::UpdateIsMyWiFiEnabled({0})", newStatus), MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);

            if (newStatus == MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn)
            {
                _IsMyWiFiEnabled = true;
            }
            else
            {
                _IsMyWiFiEnabled = false;
            }

            if (RadioChangedEvent != null)
            {
                Common.Log.WriteToLog(string.Format("    PanLibrary::UpdateIsMyWiFiEnabled() - raises RadioChangedEvent({0})", newStatus), MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
                RadioChangedEvent();
            }

            Common.Log.WriteToLog(string.Format("  Exit  PanLibrary::UpdateIsMyWiFiEnabled({0})", newStatus), MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
        }

        /// <summary>
        /// Called by HandleHotSpotStatusChanged before its ICS follow-up, so the hotspot event
        /// fires before any ICS change.
        /// </summary>
        private void UpdateIsHotSpotEnabled(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus)
        {
            Common.Log.WriteToLog("  Enter PanLibrary::UpdateIsHotSpotEnabled()", MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);

            if (newStatus == MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn)
            {
                _IsHotSpotEnabled = true;
            }
            else
            {
                _IsHotSpotEnabled = false;
            }

            if (HotSpotChangedEvent != null)
            {
                Common.Log.WriteToLog(string.Format("    PanLibrary::UpdateIsHotSpotEnabled() - raises HotSpotChangedEvent({0})", newStatus), MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
                HotSpotChangedEvent();
            }

            Common.Log.WriteToLog("  Exit PanLibrary::UpdateIsHotSpotEnabled()", MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
        }

        /// <summary>
        /// Records the engine-reported ICS state. The IsICSEnabled setter raises ICSChangedEvent as
        /// well, so one toggle produces an event on request and another if the engine reports the
        /// change back.
        /// </summary>
        private void UpdateIsICSEnabled(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus)
        {
            Common.Log.WriteToLog("Enter PanLibrary::UpdateIsICSEnabled()", MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);

            if (newStatus == MiniDashboardLib.Enum_OnOffSwitchStatus.SwitchOn)
            {
                _IsICSEnabled = true;
            }
            else
            {
                _IsICSEnabled = false;
            }

            if (ICSChangedEvent != null)
            {
                Common.Log.WriteToLog("PanLibrary - Fire ICSChangedEvent", MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
                ICSChangedEvent();
            }

            Common.Log.WriteToLog("Exit PanLibrary::UpdateIsICSEnabled()", MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
        }

        #endregion

    }
}
