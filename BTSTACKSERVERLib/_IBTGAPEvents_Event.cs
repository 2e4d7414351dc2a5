/*
 * Pairs add_ and remove_ methods for each of the six GAP events, and each pair shares one DispId
 * and one handler delegate type. The add_ and remove_ calls are handled by
 * _IBTGAPEvents_EventProvider.
 */
using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTGAPEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTGAPEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTGAPEvents), typeof(_IBTGAPEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTGAPEvents_Event
    {
        /// <summary>
        /// DispId 1 here matches DiscoveryEvent's DispId 1 in _IBTGAPEvents, and the add and remove
        /// methods must both keep it.
        /// </summary>
        [DispId(1)]
        void add_DiscoveryEvent(_IBTGAPEvents_DiscoveryEventEventHandler value);

        [DispId(1)]
        void remove_DiscoveryEvent(_IBTGAPEvents_DiscoveryEventEventHandler value);

        [DispId(2)]
        void add_DeviceFound(_IBTGAPEvents_DeviceFoundEventHandler value);

        [DispId(2)]
        void remove_DeviceFound(_IBTGAPEvents_DeviceFoundEventHandler value);

        [DispId(3)]
        void add_DeviceLost(_IBTGAPEvents_DeviceLostEventHandler value);

        [DispId(3)]
        void remove_DeviceLost(_IBTGAPEvents_DeviceLostEventHandler value);

        /// <summary>
        /// DispId 4 is a separate event from DeviceFound at DispId 2, although _IBTGAPEvents gives
        /// both the same parameter list.
        /// </summary>
        [DispId(4)]
        void add_DeviceFoundNoFilters(_IBTGAPEvents_DeviceFoundNoFiltersEventHandler value);

        [DispId(4)]
        void remove_DeviceFoundNoFilters(_IBTGAPEvents_DeviceFoundNoFiltersEventHandler value);

        [DispId(5)]
        void add_InquiryComplete(_IBTGAPEvents_InquiryCompleteEventHandler value);

        [DispId(5)]
        void remove_InquiryComplete(_IBTGAPEvents_InquiryCompleteEventHandler value);

        [DispId(6)]
        void add_LocalServiceStateChange(_IBTGAPEvents_LocalServiceStateChangeEventHandler value);

        /// <summary>
        /// LocalServiceStateChange has a single object argument in _IBTGAPEvents; its handler type
        /// must match that.
        /// </summary>
        [DispId(6)]
        void remove_LocalServiceStateChange(_IBTGAPEvents_LocalServiceStateChangeEventHandler value);
    }
}
