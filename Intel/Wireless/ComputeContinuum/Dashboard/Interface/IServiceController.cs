/*
 * Declares the service layer that connects and disconnects a NodeViewModel for a given service
 * type, opens and closes per-device service windows, and adds legacy devices over WPS by PIN or by
 * push button. The push-button dialog subscribes to AddingLegacyDeviceConnectionStatusChangedEvent
 * before it calls ConnectLegacyDeviceViaPushButton. It learns success or failure from that event
 * and calls StopConnectLegacyDevice to abandon a pending attempt. ActiveServiceWindows holds the
 * open windows, and ServiceWindowClosed is passed a window when it closes.
 */
#region using

using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Security.Cryptography;

using MiniDashboardLib;

using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;

#endregion

namespace Intel.Wireless.ComputeContinuum.Dashboard.Interface
{
    public interface IServiceController
    {
        event AddingLegacyDeviceConnectionStatusChangedDelegate AddingLegacyDeviceConnectionStatusChangedEvent;

        ObservableCollection<Window> ActiveServiceWindows { get; }

        void Connect(NodeViewModel dvm, Enum_ServiceType serviceType);
        void Disconnect(NodeViewModel dvm, Enum_ServiceType serviceType);

        #region WPS 
        bool ValidateLegacyDevicePIN(string pin);
        void ConnectLegacyDeviceViaPIN(string pin);

        void ConnectLegacyDeviceViaPushButton();
        void StopConnectLegacyDevice();
        #endregion

        void AddInvitedDevice(NodeViewModel dvm, ChatViewModel inviter);

        void ServiceWindowClosed(System.Windows.Window closeWindow);

        void AddToExistingChatSession(AddToExistingChatSessionType addToExistingChatSession);

        Boolean CloseActiveServiceWindow(NodeViewModel nvm, Enum_ServiceType serviceType);
        void OpenNewServiceWindow(MiniDashboardLib.Service changedService, Boolean isInvitor);

        NodeViewModel FindDVMForService(MiniDashboardLib.Service service);
    }
}
