/*
 * Declares the wireless adapter layer the dashboard depends on. It offers settable switches for My
 * WiFi, hotspot, ICS and favoriting devices on connection, read-only adapter, radio and connecting
 * state, and an advertised name. A scan is started with StartScan, and its progress is reported as
 * a ScanStatus through ScanStatusChangedEvent.
 */
#region using

using System;

using Intel.Wireless.ComputeContinuum.Dashboard.Model;

#endregion

namespace Intel.Wireless.ComputeContinuum.Dashboard.Interface
{
    public interface IPanLibrary
    {
        event Action<ScanStatus> ScanStatusChangedEvent;
        event Action AdapterAvailableStatusChangedEvent;
        event Action RadioChangedEvent;
        event Action HotSpotChangedEvent;
        event Action ICSChangedEvent;

        Boolean FavoriteDevicesUponConnection { get; set; }
        Boolean IsMyWiFiEnabled { get; set; }
        Boolean IsHotSpotEnabled { get; set; }
        Boolean IsICSEnabled { get; set; }

        Boolean IsAdapterAvailable { get; }
        Boolean IsHardwareRadioEnabled { get; }
		String AdvertisedName { get; set; }

        Boolean IsConnecting { get; }

        void StartScan();
    }
}
