/*
 * Routes connection-state changes, WPS PIN prompts and legacy-device add results from the
 * MiniDashboardLib controller to the dashboard's WPF windows and dialogs. Engine events are queued
 * onto the application dispatcher through private delegate types. There, a status change opens a
 * chat or file-transfer window, tells open windows about a disconnect, or completes a pending
 * add-to-existing-chat request. Open service windows are kept in one observable list, which the
 * lookups, disconnect handling and closing code all walk, matching devices by DeviceUID and
 * services by UUID. A WPS PIN request blocks the engine's calling thread in a polling loop until
 * the UI dialog, a connection change or a failed legacy add clears a shared flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Threading;

using MiniDashboardLib;

using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.Interface;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;
using Intel.Wireless.ComputeContinuum.Dashboard.TestForms;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    using Service = MiniDashboardLib.Service;

    /// <summary>
    /// The Service controller is the vessel that handles dispatching logic for
    /// Services.  For example, when a "Chat" service is connected, the 
    /// ServiceController will create a new window to view the service.
    /// </summary>
    public class ServiceController : ViewModelBase, IServiceController
    {
        /// <summary>
        /// Typed delegates let Dispatcher.BeginInvoke carry each handler's arguments to the UI
        /// thread; their parameter lists must match the Handle methods they wrap in count, order
        /// and type, or the queued call fails at run time.
        /// </summary>
        private delegate void InvokeDelegateConnectionStatusChanged(Service changedService, Enum_ConnectionStatus newStatus);
        private delegate void InvokeAddDVMDelegate(NodeViewModel dvm, ChatViewModel inviter);
        private delegate void InvokeDelegateAddLegacyFailed(Int16 reason);
        private delegate void InvokeDelegateAddLegacySucceed(string SSID,
                                                             string DeviceMACAddress,
                                                             string DeviceName,
                                                             string DeviceModel,
                                                             string DeviceFriendlyName,
                                                             UInt16 DeviceCategory,
                                                             UInt16 DeviceSubcategory,
                                                             string OUI,
                                                             bool ExcludeDevice);
        private delegate void InvokeDelegateDisplayWpsPIN(object sender, string pin);
        private delegate void InvokeDelegateRequestingWpsPIN(object sender);

        /// <summary>
        /// Engine whose events the constructor subscribes to and through which the legacy-device
        /// methods call down.
        /// </summary>
        private MiniDashboardLib.Controller                 _Controller;
        /// <summary>
        /// Every chat and file-transfer window this controller opened and has not yet seen closed;
        /// window lookups and disconnect handling walk it by index and read each window's
        /// DataContext.
        /// </summary>
        private ObservableCollection<Window>                _ActiveServiceWindows;
        /// <summary>
        /// Pending request to add an invitee to an existing chat; while set, status changes for the
        /// invitee's device join the chat instead of opening a window.
        /// HandleOnConnectionStatusChanged clears it on any status other than Connecting or
        /// ServiceUnavailable.
        /// </summary>
        private AddToExistingChatSessionType                _AddToExistingChatSession;
        /// <summary>
        /// Set once the pending invitee has been added; while true, RespondToServiceStateChange
        /// returns at once for every service, so no window opens and no PIN dialog closes until the
        /// flag is reset.
        /// </summary>
        private bool                                        _AddedToChatSession;

       
        /// <summary>
        /// Returns the live collection, not a copy, so adds and removals are seen by bound UI and
        /// by callers that index into it.
        /// </summary>
        public ObservableCollection<Window> ActiveServiceWindows
        {
            get { return _ActiveServiceWindows; }
        }

        /// <summary>
        /// Takes the engine and follows its connection changes, WPS PIN prompts and legacy-add
        /// results.
        /// </summary>
        public ServiceController(MiniDashboardLib.Controller controller)
        {
            _Controller = controller;
            _ActiveServiceWindows = new ObservableCollection<Window>();

            _Controller.OnConnectionStatusChanged += Controller_OnConnectionStatusChanged;
            _Controller.OnRequestingWpsPIN += Controller_OnRequestingWpsPIN;
            _Controller.OnDisplayWpsPIN += Controller_OnDisplayWpsPIN;
            _Controller.OnAddingLegacyDeviceSucceeded += Controller_OnAddingLegacyDeviceSucceeded;
            _Controller.OnAddingLegacyDeviceFailed += Controller_OnAddingLegacyDeviceFailed;
        }

        /// <summary>
        /// Starts a connection from the local side: opens the window as invitor first, then asks
        /// the service to connect. Does nothing when the device has no service of that type.
        /// </summary>
        public void Connect(NodeViewModel dvm, Enum_ServiceType serviceType)
        {
            Service miniDashService = dvm.Device.GetMiniDashService(serviceType);
            if (miniDashService != null)
            {
                Log.WriteToLog("ServiceController.Connect - Calling miniDashService.Connect", Enum_LogEntrySeverity.LogInfo);
                Log.WriteToLog("Inside ServiceController::Connect.  About to call COM Controller method Connect for Service " + serviceType.ToString() + "; Device: " + dvm.DisplayName + ".", Enum_LogEntrySeverity.LogInfo);
                // Opening the window before Connect means the later Connecting and SocketConnected
                // events for the same service can be matched to it by FindActiveServiceWindowIndex
                // instead of opening a second one; true marks the local user as the initiator.
                RespondToServiceStateChange(dvm.Device.GetMiniDashService(serviceType), true);
                miniDashService.Connect();

                Log.WriteToLog("Exiting ServiceController.Connect", Enum_LogEntrySeverity.LogInfo);
            }
        }

        /// <summary>
        /// Holds the most recent Disconnect delegate; each call overwrites it.
        /// </summary>
        private MethodInvoker simpleDelegate;
        private Thread simpleThread;

        /// <summary>
        /// Requests a disconnect without waiting for it. This method touches no window; windows
        /// learn of the disconnect only when a Disconnected status is handled in
        /// HandleOnConnectionStatusChanged.
        /// </summary>
        public void Disconnect(NodeViewModel dvm, Enum_ServiceType serviceType)
        {
            Log.WriteToLog("Enter ServiceController.Disconnect()", Enum_LogEntrySeverity.LogInfo);
            Service miniDashService = dvm.Device.GetMiniDashService(serviceType);
            if (miniDashService != null)
            {
                Log.WriteToLog("Inside ServiceController.Disconnect.  About to call COM Controller method Disconnect for Service " + serviceType.ToString() + "; Device: " + dvm.DisplayName + ".", Enum_LogEntrySeverity.LogInfo);

                //----- Invoke delegate
                this.simpleDelegate = delegate { miniDashService.Disconnect(); };
                // Delegate BeginInvoke queues the call on the thread pool and returns at once, so
                // this method does not block on the engine call.
                this.simpleDelegate.BeginInvoke(null, null);

            
                Log.WriteToLog("Inside ServiceController.Disconnect.  Complete call COM Controller method Disconnect for Service " + serviceType.ToString() + "; Device: " + dvm.DisplayName + ".", Enum_LogEntrySeverity.LogInfo);
            }

            Log.WriteToLog( "Exit ServiceController.Disconnect()" , Enum_LogEntrySeverity.LogInfo );
        }


        /// <summary>
        /// Arms an add-to-existing-chat request for the status changes that follow. Clearing
        /// _AddedToChatSession lets RespondToServiceStateChange act again after an earlier request
        /// completed; passing null leaves no request, so later status changes open windows as
        /// usual.
        /// </summary>
        public void AddToExistingChatSession(AddToExistingChatSessionType addToExistingChatSession)
        {
            _AddedToChatSession = false;
            _AddToExistingChatSession = addToExistingChatSession;
        }

        /*
         * This function is fired from the Closed event within the IServiceView, 
         * which asks all IServiceViewModels to handleServiceViewClosed.
         * 
         * This function can be invoked via MainDashboardViewModel
         */
        public void ServiceWindowClosed(Window closedWindow)
        {
            int indexToRemove = -1;

            // Removes only the first entry that is the same window object; a window not in the
            // list leaves it unchanged.
            for (int i = 0; i < _ActiveServiceWindows.Count; i++)
            {
                if (_ActiveServiceWindows[i] == closedWindow)
                {
                    indexToRemove = i;
                    _ActiveServiceWindows.RemoveAt(indexToRemove);
                    break;
                }
            }
        }

        /// <summary>
        /// Runs on whatever thread the engine raises the event from. The sender should be the
        /// Service whose status changed; a sender of any other type becomes null, which is why the
        /// log line checks for null before each read.
        /// </summary>
        private void Controller_OnConnectionStatusChanged(object sender, Enum_ConnectionStatus newStatus)
        {
            Service changedService = sender as Service;

            Log.WriteToLog("Inside ServiceController::Controller_OnConnectionStatusChanged.  deviceName: " + ((changedService == null) ? "null" : changedService.Device.Name).ToString() + "; changedService: " + ((changedService == null) ? "null" : changedService.ServiceType.ToString()) + "; newStatus: " + newStatus.ToString(), Enum_LogEntrySeverity.LogInfo);

            // Window creation and changes to the observable window list must happen on the UI
            // thread, so handling is queued on the application dispatcher and this handler returns
            // without waiting.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new InvokeDelegateConnectionStatusChanged(HandleOnConnectionStatusChanged), changedService, newStatus);
        }

        /// <summary>
        /// Runs on the UI thread. Example with a request pending for device D: D's Chat reports
        /// Connecting; the request matches, but the service is not yet SocketConnected, so nothing
        /// opens and the request survives. SocketConnected then adds D to the chat, and because it
        /// is neither Connecting nor ServiceUnavailable, the request is cleared afterwards.
        /// </summary>
        private void HandleOnConnectionStatusChanged(Service changedService, Enum_ConnectionStatus newStatus)
        {
            // A sender that was not a Service arrives as null and is dropped after logging.
            if (changedService == null)
            {
                Log.WriteToLog("Inside ServiceController::HandleOnConnectionStatusChanged. changedService is null.", Enum_LogEntrySeverity.LogError);
                return;
            }

            Log.WriteToLog(string.Format("Enter: ServiceController.HandleOnConnectionStatusChanged -- {0} - {1}", newStatus, changedService.ServiceType), Enum_LogEntrySeverity.LogInfo);

            // ServiceUnavailable (denied) goes through the same path as Connecting, so a window can open, or
            // PIN dialogs close, even for a denied connection.
            if (newStatus == Enum_ConnectionStatus.Connecting || newStatus == Enum_ConnectionStatus.ServiceUnavailable || newStatus == Enum_ConnectionStatus.SocketConnected)
            {
                // False marks this side as the accepter, which for file sharing makes
                // OpenFileTransferView start receiving.
                RespondToServiceStateChange(changedService, false);
            }
            else if (newStatus == Enum_ConnectionStatus.Disconnected)
            {
                Log.WriteToLog("ServiceController - Notify service window that Disconnected occurred.", Enum_LogEntrySeverity.LogInfo);
                // Disconnected only notifies windows; it never closes them here.
                NotifyServiceWindowOfDisconnect(changedService);
            }
            else if ( newStatus == Enum_ConnectionStatus.ConnectionError )
            {
                // ConnectionError is only logged; it still falls through to the request reset
                // below.
                Log.WriteToLog( "Inside ServiceController.HandleOnConnectionStatusChanged. Status = Enum_ConnectionStatus.ConnectionError" , Enum_LogEntrySeverity.LogInfo );
            }

            // Connecting and ServiceUnavailable (denied) leave a pending add-to-chat request in place so that
            // the later SocketConnected can complete it. Every other status, including
            // Disconnected and ConnectionError, ends the request.
            if (newStatus != Enum_ConnectionStatus.Connecting && newStatus != Enum_ConnectionStatus.ServiceUnavailable)
            {
                _AddToExistingChatSession = null;
                _AddedToChatSession = false;
            }

            Log.WriteToLog(string.Format("Exit: ServiceController.HandleOnConnectionStatusChanged -- {0} - {1}", newStatus, changedService.ServiceType), Enum_LogEntrySeverity.LogInfo);
        }

        /// <summary>
        /// Decides what a status change means for the UI: join a pending chat invitation, or open a
        /// window. isInvitor is true only when called from Connect.
        /// </summary>
        private void RespondToServiceStateChange( Service changedService , bool isInvitor )
        {
            //if _AddedToChatSession is already true, we don't need to do anything
            if (_AddedToChatSession)
            {
                return;
            }

            // The pending request matches when the invitee's device has the changed service's
            // DeviceUID; for that device no new window opens, even when the service is not Chat.
            if (_AddToExistingChatSession != null
                && _AddToExistingChatSession.InviteeDVM.Device.MiniDashDevice.DeviceUID == changedService.Device.DeviceUID)
            {
                // Only a Chat service that has reached SocketConnected completes the request;
                // earlier states for the invitee pass through without effect and leave the request
                // armed.
                if (changedService.ServiceType == Enum_ServiceType.Chat && changedService.ConnectionStatus == Enum_ConnectionStatus.SocketConnected)
                {
                    // Set before adding, so later status events stop at the top of this method.
                    _AddedToChatSession = true;
                    AddChatParticipant(changedService);
                }
            }
            else
            {
                // A service whose device is not the pending invitee, or any service when no
                // request is pending, goes to window opening, which itself ignores duplicates and
                // unknown types.
                OpenNewServiceWindow(changedService, isInvitor);
            }

            // Runs after either branch, so a PIN dialog for this device closes once its service
            // moves on, including on a denied ServiceUnavailable.
            ClosePinDialogs(changedService);
        }

        /// <summary>
        /// Closes the PIN dialog shown for the changed service's device. When both remembered
        /// services belong to the same device, only the display dialog closes because of the
        /// else-if.
        /// </summary>
        private void ClosePinDialogs(Service changedService)
        {
            if (changedService != null && mPINDisplayService != null && changedService.Device.DeviceUID == mPINDisplayService.Device.DeviceUID)
            {
                CCDashDialog.ClosePINDisplayDlg();
            }
            else if (changedService != null && mPINEnterService != null && changedService.Device.DeviceUID == mPINEnterService.Device.DeviceUID)
            {
                CCDashDialog.ClosePINEnterDlg();
                // Clearing the flag releases an engine thread waiting in
                // Controller_OnRequestingWpsPIN; it then returns whatever mPIN holds, which is
                // empty unless HandleOnRequestingWpsPIN has already stored a PIN from an Ok
                // result.
                mPromptingForPIN = false;
            }
        }

        /*
         * Given a changedService, this function will Open a ChatView or FileTransferView
         * 
         * Note: Service types supported: Enum_ServiceType.Chat  AND  Enum_ServiceType.FileSharing
         */
        public void OpenNewServiceWindow(Service changedService, bool isInvitor)
        {
            Enum_ServiceType serviceType = changedService.ServiceType;

            // Unknown service types never get a window.
            if (serviceType == Enum_ServiceType.UnknownServiceType )
            {
                return;
            }

            // A matching active window means the service is already shown, so repeated status
            // events, such as Connecting followed by SocketConnected, reuse it.
            if ( FindActiveServiceWindowIndex( changedService ) >= 0 )
            {
                //This service is already being displayed to the UI
                //->Do Nothing
                Log.WriteToLog("Bail out because there is already a service window for service " + changedService.ServiceType, Enum_LogEntrySeverity.LogInfo);
                return;
            }

            // The device view model is looked up by service UUID across all known devices; without
            // it no window can be bound, so the user sees an error instead.
            NodeViewModel dvm = FindDVMForService( changedService );
            if ( dvm == null )
            {
                // Something went very wrong because we couldn't find the matching device in the list of devices
                Log.WriteToLog("Inside ServiceController::AddNewServiceWindow.  Unable to find the associated device for the newly connected service.", Enum_LogEntrySeverity.LogError);
                Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs.ErrorView.ShowErrorMessage((string)System.Windows.Application.Current.FindResource("MainUI_ErrorMsg_UnableToFindAssociatedDevice"));
                return;
            }

            // Only Chat and FileSharing open windows; any other known type falls through and
            // nothing happens.
            if (changedService.ServiceType == Enum_ServiceType.Chat)
            {
                Log.WriteToLog("Inside ServiceController::AddNewServiceWindow.  About to open a chat service window.", Enum_LogEntrySeverity.LogInfo);
                OpenChatView(changedService, dvm, isInvitor);
            }
            else if (changedService.ServiceType == Enum_ServiceType.FileSharing)
            {
                Log.WriteToLog("Inside ServiceController::AddNewServiceWindow.  About to open a file transfer service window.", Enum_LogEntrySeverity.LogInfo);
                OpenFileTransferView(changedService, dvm, isInvitor);
            }
        }

        /// <summary>
        /// Builds the chat window and its model and registers it in the active list before showing
        /// it; the window is not modal, so Show returns at once.
        /// </summary>
        private void OpenChatView(Service changedService, NodeViewModel dvm, bool isInvitor)
        {
            Log.WriteToLog("Inside ServiceController.OpenChatView.", Enum_LogEntrySeverity.LogInfo);
            TCF.Log("Enter: ServiceController.OpenChatView");
            ChatView chatView = new ChatView();
            ChatViewModel chatVM = new ChatViewModel(chatView, FindDVMForService(changedService), isInvitor);
            chatView.DataContext = chatVM;
            // Making the main window the owner keeps this window above it and closes this window
            // when the main window closes.
            chatView.Owner = System.Windows.Application.Current.MainWindow;
            // Registering here is what lets FindActiveServiceWindowIndex,
            // NotifyServiceWindowOfDisconnect and CloseActiveServiceWindow find this window later;
            // ServiceWindowClosed removes it.
            _ActiveServiceWindows.Add(chatView);

            Log.WriteToLog("Inside ServiceController.OpenChatView. About to show Chat dialog", Enum_LogEntrySeverity.LogInfo);

            TCF.Log("calling chatView.Show");
            chatView.Show();
            Log.WriteToLog("Exiting ServiceController.OpenChatView", Enum_LogEntrySeverity.LogInfo);
            TCF.Log("Exit:  ServiceController.OpenChatView");
        }

        /// <summary>
        /// Builds and shows a file-transfer window for the remote device, marked as sender or
        /// receiver by isInvitor.
        /// </summary>
        private void OpenFileTransferView(Service changedService, NodeViewModel dvm, bool isInvitor)
        {
            Log.WriteToLog("Enter: ServiceController.OpenFileTransferView", Enum_LogEntrySeverity.LogInfo);
            // An accepted transfer is received, even from a device files were sent to before.
            if (!isInvitor)
            {
                dvm.ReceiveFiles();
            }
            FileTransferView fileTransferView = new FileTransferView();
            FileTransferViewModel fileTransferViewModel = new FileTransferViewModel(fileTransferView);
            // The window lookups compare RemoteDVM by DeviceUID and service UUID, so it must be
            // set before the window is added to the active list.
            fileTransferViewModel.RemoteDVM = FindDVMForService(changedService);
            fileTransferViewModel.IsInvitor = isInvitor;
            // "Close this window when the transfer is done" closes it as the Close button does.
            fileTransferViewModel.CloseViewEvent += () => fileTransferViewModel.CloseCommand.Execute(null);
            fileTransferView.DataContext = fileTransferViewModel;
            fileTransferView.Owner = System.Windows.Application.Current.MainWindow;
            _ActiveServiceWindows.Add(fileTransferView);

            Log.WriteToLog("calling fileTransferView.Show", Enum_LogEntrySeverity.LogInfo);
            fileTransferView.Show();
            Log.WriteToLog("Exit:  ServiceController.OpenFileTransferView", Enum_LogEntrySeverity.LogInfo);
        }

        /// <summary>
        /// Finds the device view model with the changed service's DeviceUID and adds it as an
        /// invitee to the chat that made the pending request; stops at the first match and does
        /// nothing when none matches.
        /// </summary>
        private void AddChatParticipant(Service changedService)
        {
            foreach (NodeViewModel testDVM in App.DataStore.AllDevices)
            {
                if (testDVM.Device.MiniDashDevice.DeviceUID == changedService.Device.DeviceUID)
                {
                    // Reached only from RespondToServiceStateChange, after it has checked that
                    // _AddToExistingChatSession is set.
                    _AddToExistingChatSession.InvitorChatViewModel.AddInvitee(testDVM);
                    break;
                }
            }
        }

        /// <summary>
        /// Handle when service disconnects so that dialog views can handle this
        /// </summary>
        private void NotifyServiceWindowOfDisconnect(Service changedService)
        {
            Log.WriteToLog(string.Format("Enter ServiceController::NotifyServiceWindowOfDisconnect({0})", changedService.ServiceType), Enum_LogEntrySeverity.LogInfo);
            Enum_ServiceType serviceType = changedService.ServiceType;

            // Without a device view model for the service there is nothing to match windows
            // against, so the method returns without telling any window.
            NodeViewModel dvm = FindDVMForService(changedService);
            if (dvm == null)
                return;
            
            // Each window is checked against the disconnected device, first as the window's remote
            // device, then as a chat invitee. Some branches stop the loop after one notice, while
            // invitee notices continue to later windows.
            for (int i = 0; i < _ActiveServiceWindows.Count; i++)
            {
                IServiceViewModel serviceVM = (IServiceViewModel)_ActiveServiceWindows[i].DataContext;

                //Since we know that this device is connected to the service, we need to tell the UI (both
                //for a chat initiator and accepter)
                if (serviceVM.RemoteDVM.Device.MiniDashDevice.DeviceUID == dvm.Device.MiniDashDevice.DeviceUID)
                {
                    // For file sharing only a FileTransferView is told; a chat window with the
                    // same remote device is skipped and the search goes on.
                    if (changedService.ServiceType == Enum_ServiceType.FileSharing)
                    {
                        FileTransferView currentView = _ActiveServiceWindows[i] as FileTransferView;
                        if (currentView == null)
                            continue;

                        Log.WriteToLog("Call ServiceController.ServiceDisconnected() for FileTransfer", Enum_LogEntrySeverity.LogInfo);
                        ((IServiceViewModel)(_ActiveServiceWindows[i].DataContext)).ServiceDisconnected(dvm);
                        // One file window per remote device is told; the loop stops here.
                        break;
                    }
                    else if (changedService.ServiceType == Enum_ServiceType.Chat)
                    {
                        ChatView currentView = _ActiveServiceWindows[i] as ChatView;
                        if (currentView != null)
                        {
                            ChatViewModel cvm = currentView.DataContext as ChatViewModel;
                            if (cvm == null)
                            {
                                // A chat window without a ChatViewModel ends the whole method
                                // here, skipping any remaining windows and the exit log.
                                return;
                            }

                            // When the disconnected device is this chat's remote party, the window
                            // is told once and the loop stops; otherwise the device may still be
                            // listed as an invitee.
                            if (cvm.IsRemoteDVMInChat)
                            {
                                Log.WriteToLog("Call ServiceController.ServiceDisconnected() for CHAT (RemoteDVM)", Enum_LogEntrySeverity.LogInfo);
                                ((IServiceViewModel)(_ActiveServiceWindows[i].DataContext)).ServiceDisconnected(dvm);
                                break;
                            }
                            else if (cvm.HasInvitee(dvm))
                            {
                                Log.WriteToLog("Call ServiceController.ServiceDisconnected() for CHAT (Invitee)", Enum_LogEntrySeverity.LogInfo);
                                // No break here, so other chat windows that invited the same
                                // device are told as well.
                                cvm.ServiceDisconnected(dvm);
                            }
                        }
                    }
                }
                else
                {
                    //But maybe the person that disconnected is still in the chat room and in our invited list...
                    if (changedService.ServiceType == Enum_ServiceType.Chat)
                    {
                        // A window whose remote device differs can still have invited the
                        // disconnected device; only chat windows keep invitees.
                        ChatView currentView = _ActiveServiceWindows[i] as ChatView;
                        if (currentView != null)
                        {
                            ChatViewModel cvm = currentView.DataContext as ChatViewModel;
                            if (cvm.HasInvitee(dvm))
                            {
                                Log.WriteToLog("Call ServiceController.ServiceDisconnected() for CHAT (Invitee)", Enum_LogEntrySeverity.LogInfo);
                                cvm.ServiceDisconnected(dvm);
                            }
                        }
                    }
                }
            }

            Log.WriteToLog(string.Format("Exit  ServiceController::NotifyServiceWindowOfDisconnect({0})", changedService.ServiceType), Enum_LogEntrySeverity.LogInfo);
        }

        /// <summary>
        /// Linear search over all devices and their supported services for the first one holding a
        /// service with the same UUID, compared as exact strings; returns null when none does.
        /// </summary>
        public NodeViewModel FindDVMForService(Service service)
        {
            foreach (NodeViewModel testDVM in App.DataStore.AllDevices)
            {
                foreach (CCService testDVMService in testDVM.Device.SupportedServices)
                {
                    if (testDVMService.MiniDashService.UUID == service.UUID)
                    {
                        return testDVM;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Given a service, find the ACTIVE ServiceView that is being displayed.
        /// </summary>

        private int FindActiveServiceWindowIndex(Service changedService)
        {
            string changedUUID = changedService.UUID;
            string changedName = changedService.Device.Name;
            int foundIndex = -1;

            // Chat windows return the first match at once, while file-transfer matches only record
            // the index and the outer loop keeps going. With matching file windows at indexes 0
            // and 2, the result is 2; -1 means there is no active window.
            for (int i = 0; i < _ActiveServiceWindows.Count; i++)
            {
                Window window = _ActiveServiceWindows[i];
                IServiceViewModel vm = window.DataContext as IServiceViewModel;
                if (vm == null)
                {
                    continue;
                }

                ChatView chatView = window as ChatView;
                if (chatView != null && changedService.ServiceType == Enum_ServiceType.Chat)
                {
                    ChatViewModel chatVM = (ChatViewModel)window.DataContext;
                    // Windows whose InactiveLightOn is set are skipped, so a new status for the
                    // same service can open a fresh chat window.
                    if (chatVM != null && !chatVM.InactiveLightOn)
                    {
                        if (chatVM.IsRemoteDVMInChat)
                        {
                            // The service is looked for among the remote device's services only
                            // while that device is still in the chat, then among every invited
                            // device.
                            foreach (CCService inUseService in chatVM.RemoteDVM.Device.SupportedServices)
                            {
                                if (inUseService.MiniDashService.UUID == changedUUID)
                                {
                                    return i;
                                }
                            }
                        }

                        foreach (NodeViewModel inviteeDVM in chatVM.InvitedDvms)
                        {
                            foreach (CCService inUseService in inviteeDVM.Device.SupportedServices)
                            {
                                if (inUseService.MiniDashService.UUID == changedUUID)
                                {
                                    return i;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Reached by file windows, and also by chat windows when the changed service
                    // is not Chat; the FileSharing type check and the FileTransferView test keep a
                    // chat window from being counted.
                    foreach (CCService service in ((IServiceViewModel)window.DataContext).RemoteDVM.Device.SupportedServices)
                    {
                        if (service.MiniDashService.UUID == changedUUID && service.MiniDashService.ServiceType == Enum_ServiceType.FileSharing)
                        {
                            FileTransferView fileView = window as FileTransferView;
                            if (fileView != null)
                            {
                                foundIndex = i;
                                // Leaves only the inner service loop.
                                break;
                            }
                        }
                    }
                }
            }

            return foundIndex;
        }

        /// <summary>
        /// Closes at most one window: the first whose remote device has the same DeviceUID as nvm's
        /// service of the given type and whose model kind matches that type. Returns true when one
        /// was closed.
        /// </summary>
        public bool CloseActiveServiceWindow(NodeViewModel nvm, Enum_ServiceType serviceType)
        {
            bool retVal = false;
            int indexToClose = -1;

            // The count is read once; this holds up because the loop breaks right after the one
            // removal.
            int appServiceWindowsCount = App.ServiceController.ActiveServiceWindows.Count;
            for (int i = 0; i < appServiceWindowsCount; i++)
            {
                System.Windows.Window appServiceWindow = App.ServiceController.ActiveServiceWindows[i];
                if (appServiceWindow == null)
                {
                    continue;
                }
                IServiceViewModel appServiceWindowVM = appServiceWindow.DataContext as IServiceViewModel;
                if (appServiceWindowVM == null)
                {
                    continue;
                }

                string appServiceDeviceUID = string.Empty;
                string servicesDeviceUID = string.Empty;
                Enum_ServiceType appServiceType = Enum_ServiceType.UnknownServiceType;
                // For FileSharing, only windows backed by FileTransferViewModel get UIDs filled
                // in. For Chat, every window's RemoteDVM.ChatService is read, and the type check
                // below then rejects windows whose model is not a ChatViewModel.
                if (serviceType == Enum_ServiceType.FileSharing && appServiceWindowVM is FileTransferViewModel)
                {
                    appServiceDeviceUID = appServiceWindowVM.RemoteDVM.FileTransferService.Device.DeviceUID;
                    servicesDeviceUID = nvm.FileTransferService.Device.DeviceUID;
                    appServiceType = (appServiceWindowVM is FileTransferViewModel) ? Enum_ServiceType.FileSharing : Enum_ServiceType.Chat;
                }
                else if (serviceType == Enum_ServiceType.Chat)
                {
                    appServiceDeviceUID = appServiceWindowVM.RemoteDVM.ChatService.Device.DeviceUID;
                    servicesDeviceUID = nvm.ChatService.Device.DeviceUID;
                    appServiceType = (appServiceWindowVM is ChatViewModel) ? Enum_ServiceType.Chat : Enum_ServiceType.FileSharing;
                }

                // Example: closing Chat for device D compares D's chat-service DeviceUID with each
                // window's remote chat-service DeviceUID; a FileTransferViewModel window for D has
                // equal UIDs but type FileSharing, so it stays open.
                if (servicesDeviceUID == appServiceDeviceUID && appServiceType == serviceType)
                {
                    retVal = true;
                    indexToClose = i;
                    // Close may already trigger the window's Closed handling that calls
                    // ServiceWindowClosed; the explicit call below then finds no entry and changes
                    // nothing, so the window leaves the list either way.
                    App.ServiceController.ActiveServiceWindows[indexToClose].Close();
                    App.ServiceController.ServiceWindowClosed(appServiceWindow);
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns the device view model that has device's DeviceUID and a supported service whose
        /// UUID equals uuid as a GUID, so differences of case or braces in the strings do not
        /// matter.
        /// </summary>
        public NodeViewModel FindDVMForUUIDAndDevice(string uuid, Device device)
        {
            // Guid.Parse throws FormatException for a string that is not a GUID, and
            // ArgumentNullException for null.
            Guid uuidGuid = Guid.Parse(uuid);

            if (uuidGuid == Guid.Empty)
            {
                return null;
            }

            // The query is lazy and runs twice, once for Count and once for Single; each run
            // parses every supported service UUID of the matching devices.
            IEnumerable<NodeViewModel> nvmQuery = from nvm in App.DataStore.AllDevices
                                                  where nvm.Device.MiniDashDevice.DeviceUID == device.DeviceUID
                                                  from svc in nvm.Device.SupportedServices
                                                  where Guid.Parse(svc.MiniDashService.UUID) == uuidGuid
                                                  select nvm;

            // Debug.Assert is compiled only into debug builds; in release, a missing match
            // surfaces from Single instead.
            System.Diagnostics.Debug.Assert(nvmQuery.Count() >= 1, "ASSERT: Unable to find device for UUID: " + uuidGuid.ToString());

            // Single throws InvalidOperationException when no device matches, and also when one
            // device lists two services with this UUID, because the query yields the device once
            // per matching service.
            return nvmQuery.Single();
        }

        /// <summary>
        /// Queues HandleAddInvitedDevice on the dispatcher, then runs the device's chat command
        /// right away on the calling thread; when called on the UI thread, the command therefore
        /// runs before the queued handler.
        /// </summary>
        public void AddInvitedDevice(NodeViewModel dvm, ChatViewModel inviter)
        {
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new InvokeAddDVMDelegate(HandleAddInvitedDevice), dvm, inviter);
            dvm.ChatCommand.Execute(null);
        }

        private void HandleAddInvitedDevice(NodeViewModel dvm, ChatViewModel inviter)
        {
        }

        /// <summary>
        /// Synchronous handler for the engine's PIN request: the PIN goes back through the out
        /// parameter, so this thread waits until the UI side has finished.
        /// </summary>
        private void Controller_OnRequestingWpsPIN(object sender, out string pin)
        {
            Log.WriteToLog("Inside ServiceController::Controller_OnequestingWpsPIN.", Enum_LogEntrySeverity.LogInfo);
            // Reset before the prompt is queued so that a cancelled or skipped prompt hands back an
            // empty PIN and never one left over from an earlier prompt, and so that a handler that
            // runs at once clears the flag after it is set, never before.
            mPIN = "";
            mPromptingForPIN = true;
            // The prompt itself runs later on the UI thread, in HandleOnRequestingWpsPIN.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new InvokeDelegateRequestingWpsPIN(HandleOnRequestingWpsPIN), sender);

            // Polls every 250 ms. The flag is cleared by HandleOnRequestingWpsPIN, by
            // ClosePinDialogs when the prompting device's service changes state, and by
            // HandleOnAddingLegacyDeviceFailed; until one of them runs, this thread stays here.
            while (mPromptingForPIN == true)
            {
                Thread.Sleep(250);
            }
            // Empty when the prompt was cancelled, skipped or closed before an Ok result.
            pin = mPIN;
        }

        /// <summary>
        /// Displaying a PIN needs no answer back to the engine, so the handler only queues the
        /// dialog and returns.
        /// </summary>
        private void Controller_OnDisplayWpsPIN(object sender, string pin)
        {
            Log.WriteToLog("Inside ServiceController::Controller_OnDisplayWpsPIN.", Enum_LogEntrySeverity.LogInfo);
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new InvokeDelegateDisplayWpsPIN(HandleOnDisplayWpsPIN), sender, pin);
        }

        private void HandleOnDisplayWpsPIN(object sender, string pin)
        {
            Node deviceNode = null;
            // Remembering the service lets ClosePinDialogs close this dialog when the same
            // device's service changes status. A sender that is not a Service becomes null, and
            // then no dialog is shown.
            mPINDisplayService = sender as Service;

            if (mPINDisplayService != null)
            {
                NodeViewModel deviceVM = App.DataStore.FindDevice(mPINDisplayService.Device);
                if (deviceVM != null)
                {
                    deviceNode = new DeviceNode(deviceVM);
                }
            }

            if (deviceNode != null)
            {
                CCDashDialog.ShowPINDisplayDlg(deviceNode, pin);
            }
        }

        /// <summary>
        /// Runs on the UI thread for each PIN request. When the sender is not a Service or
        /// App.DataStore does not know its device, no dialog is shown, and the waiting thread gets
        /// the empty PIN set before queuing.
        /// </summary>
        private void HandleOnRequestingWpsPIN(object sender)
        {
            Node deviceNode = null;
            mPINEnterService = sender as Service;

            if (mPINEnterService != null)
            {
                NodeViewModel deviceVM = App.DataStore.FindDevice(mPINEnterService.Device);
                if (deviceVM != null)
                {
                    deviceNode = new DeviceNode(deviceVM);
                }
            }

            if (deviceNode != null)
            {
                DialogButtonType dlgResult;
                // The dialog writes straight into mPIN, the field the waiting engine thread reads
                // once the flag clears.
                dlgResult = CCDashDialog.ShowPINEnterDlg(deviceNode, out mPIN);

                // Any button other than Ok throws away whatever was typed.
                if (dlgResult != DialogButtonType.Ok)
                {
                    mPIN = "";
                }
            }

            // Cleared last, after mPIN is final, so the polling thread does not read the PIN
            // before the dialog has set it.
            mPromptingForPIN = false;
        }
        
        #region ServiceController/Memory Business Logic Methods

        /// <summary>
        /// Raised on the UI thread, either with Successful true and the device details or with
        /// false and the failure reason.
        /// </summary>
        public event AddingLegacyDeviceConnectionStatusChangedDelegate AddingLegacyDeviceConnectionStatusChangedEvent;

        /// <summary>
        /// Passes the PIN to the engine and returns its answer without changing any state in this
        /// class.
        /// </summary>
        public bool ValidateLegacyDevicePIN(string pin)
        {
            Log.WriteToLog("Inside ServiceController::ValidateLegacyDevicePIN.  About to call COM Controller method ValidateLegacyDevicePIN.", Enum_LogEntrySeverity.LogInfo);
            return _Controller.ValidateLegacyPIN(pin);
        }

        /// <summary>
        /// Returns no result; this controller learns the outcome only through the two legacy-add
        /// handlers subscribed in the constructor.
        /// </summary>
        public void ConnectLegacyDeviceViaPIN(string pin)
        {
            Log.WriteToLog("Inside ServiceController::ConnectLegacyDeviceViaPIN.  About to call COM Controller method AddLegacyDevicePIN.", Enum_LogEntrySeverity.LogInfo);
            _Controller.AddLegacyDevicePIN(pin);
        }

        /// <summary>
        /// Starts a push-button legacy add; as with the PIN form, any outcome comes back through
        /// the legacy-add handlers.
        /// </summary>
        public void ConnectLegacyDeviceViaPushButton()
        {
            Log.WriteToLog("Inside ServiceController::ConnectLegacyDeviceViaPushButton.  About to call COM Controller method ConnectLegacyDeviceViaPushButton.", Enum_LogEntrySeverity.LogInfo);
            _Controller.AddLegacyDevicePushButton();
        }

        /// <summary>
        /// Asks the engine to stop a legacy registration in progress.
        /// </summary>
        public void StopConnectLegacyDevice()
        {
            Log.WriteToLog("Inside ServiceController::StopConnectLegacyDevice.  About to call COM Controller method StopConnectLegacyDevice.", Enum_LogEntrySeverity.LogInfo);
            _Controller.StopLegacyDeviceRegistration();
        }

        /// <summary>
        /// Handler on the engine's thread: logs every field, then forwards all of them unchanged to
        /// the UI thread.
        /// </summary>
        private void Controller_OnAddingLegacyDeviceSucceeded(string     SSID,
                                                              string    DeviceMACAddress,
                                                              string    DeviceName,
                                                              string    DeviceModel,
                                                              string    DeviceFriendlyName,
                                                              UInt16      DeviceCategory,
                                                              UInt16      DeviceSubcategory,
                                                              string   OUI,
                                                              bool ExcludeDevice)
        {
            Log.WriteToLog("Inside ServiceController::Controller_OnAddingLegacyDeviceSucceeded.  SSID: " + SSID.ToString()
                                                                                                  + ";  DeviceMACAddress: " + DeviceMACAddress.ToString()
                                                                                                  + ";  DeviceName: " + DeviceName.ToString()
                                                                                                  + ";  DeviceModel: " + DeviceModel.ToString()
                                                                                                  + ";  DeviceFriendlyName: " + DeviceFriendlyName.ToString()
                                                                                                  + ";  DeviceCategory: " + DeviceCategory.ToString()
                                                                                                  + ";  DeviceSubcategory: " + DeviceSubcategory.ToString()
                                                                                                  + ";  OUI: " + OUI.ToString()
                                                                                                  + ";  ExcludeDevice: " + ExcludeDevice.ToString(), Enum_LogEntrySeverity.LogInfo);

            // The argument order must match InvokeDelegateAddLegacySucceed exactly, because
            // Dispatcher.BeginInvoke passes the arguments by position.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new InvokeDelegateAddLegacySucceed(HandleOnAddingLegacyDeviceSucceed),  SSID,
                                                                                                                               DeviceMACAddress,
                                                                                                                               DeviceName,
                                                                                                                               DeviceModel,
                                                                                                                               DeviceFriendlyName,
                                                                                                                               DeviceCategory,
                                                                                                                               DeviceSubcategory,
                                                                                                                               OUI,
                                                                                                                               ExcludeDevice);
        }

        private void Controller_OnAddingLegacyDeviceFailed(Int16 reason)
        {
            Log.WriteToLog("Inside ServiceController::Controller_OnAddingLegacyDeviceFailed.  reason: " + reason.ToString(), Enum_LogEntrySeverity.LogInfo);
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new InvokeDelegateAddLegacyFailed(HandleOnAddingLegacyDeviceFailed), reason);
        }

        #endregion        


        #region ServiceController/ViewModel Business Logic Methods

        /// <summary>
        /// Re-raises a success to subscribers; with none subscribed, nothing happens.
        /// </summary>
        private void HandleOnAddingLegacyDeviceSucceed(string SSID,
                                                       string DeviceMACAddress,
                                                       string DeviceName,
                                                       string DeviceModel,
                                                       string DeviceFriendlyName,
                                                       UInt16 DeviceCategory,
                                                       UInt16 DeviceSubcategory,
                                                       string OUI,
                                                       bool ExcludeDevice)
        {
            bool Successful = true;

            if (AddingLegacyDeviceConnectionStatusChangedEvent != null)
                AddingLegacyDeviceConnectionStatusChangedEvent(Successful, SSID, DeviceMACAddress, DeviceName, DeviceModel, DeviceFriendlyName, DeviceCategory, DeviceSubcategory, OUI, ExcludeDevice);
        }

        /// <summary>
        /// Reports the failure, then closes both PIN dialogs and releases any engine thread waiting
        /// for a PIN, which then receives whatever mPIN holds.
        /// </summary>
        private void HandleOnAddingLegacyDeviceFailed(Int16 reason)
        {
            bool Successful = false;

            if (AddingLegacyDeviceConnectionStatusChangedEvent != null)
                AddingLegacyDeviceConnectionStatusChangedEvent(Successful, reason);

            Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs.CCDashDialog.ClosePINDisplayDlg();
            Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs.CCDashDialog.ClosePINEnterDlg();
            mPromptingForPIN = false;
        }

        #endregion

        /// <summary>
        /// Services whose PIN display and PIN entry dialogs were shown most recently; set on the UI
        /// thread and compared by device in ClosePinDialogs.
        /// </summary>
        private Service mPINDisplayService = null;  //MiniDashboardLib.Service
        private Service mPINEnterService = null;    //MiniDashboardLib.Service
        /// <summary>
        /// Shared between the UI thread, which clears it, and the engine thread polling in
        /// Controller_OnRequestingWpsPIN.
        /// </summary>
        private bool mPromptingForPIN = false;
        /// <summary>
        /// Holds the result of the PIN prompt; written on the UI thread and read by the engine
        /// thread once mPromptingForPIN is false.
        /// </summary>
        private string mPIN = "";
    }
}
