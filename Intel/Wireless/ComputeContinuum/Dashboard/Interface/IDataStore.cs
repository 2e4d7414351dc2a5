/*
 * Declares the shared device store the dashboard reads from: the list of device view models, the
 * local device, the hotspot profile and the connection state. It also raises events when the
 * device list, a connection status or the local service enabled state changes. The hotspot
 * settings view model reads a Profile through GetHotSpotProfile and writes a rebuilt one through
 * SetHotSpotProfile.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;

using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

#endregion

namespace Intel.Wireless.ComputeContinuum.Dashboard.Interface
{
    public interface IDataStore
    {
        IEnumerable<NodeViewModel> AllDevices { get; }
        NodeViewModel LocalDevice { get; set; }
        Node LocalDeviceNode { get; }
        MiniDashboardLib.Controller Controller { get; }
        Profile GetHotSpotProfile();
        Boolean DoesConnectionExist(bool includeBasicConnections, bool includeWiredConnections);
        Boolean DisconnectAll(bool disconnectBasicConnections, bool disconnectWiredConnections);

        event EventHandler<DeviceListChangedEventArgs> DeviceListChangedEvent;
        event EventHandler<ConnectionStatusChangedEventArgs> ConnectionStatusChangedEvent;
        event EventHandler<LocalServiceEnabledStateChangedEventArgs> LocalServiceEnabledStateChangedEvent;

        void ReinitDeviceList();        
        void SetHotSpotProfile(Profile profile);

        NodeViewModel FindDevice(MiniDashboardLib.Device device);
    }
}
