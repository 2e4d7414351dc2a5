/*
 * Receives callbacks from the COM connection point for the GAP event interface and passes each one
 * to a matching delegate field. Each of the six event methods checks its own delegate and calls it
 * with the arguments unchanged, or does nothing when that delegate is null. The delegates and
 * m_dwCookie are public fields that the code creating the sink fills in. This class itself never
 * reads m_dwCookie.
 */
namespace BTSTACKSERVERLib
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security.Permissions;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public sealed class _IBTGAPEvents_SinkHelper : _IBTGAPEvents
    {
        /// <summary>
        /// Each delegate field is optional, and a sink can have any mix of them set. Only the
        /// method with the same name reads a given field.
        /// </summary>
        [ComVisible(true)]
        public _IBTGAPEvents_DiscoveryEventEventHandler m_DiscoveryEventDelegate;
        [ComVisible(true)]
        public _IBTGAPEvents_DeviceFoundEventHandler m_DeviceFoundDelegate;
        [ComVisible(true)]
        public _IBTGAPEvents_DeviceLostEventHandler m_DeviceLostDelegate;
        [ComVisible(true)]
        public _IBTGAPEvents_DeviceFoundNoFiltersEventHandler m_DeviceFoundNoFiltersDelegate;
        [ComVisible(true)]
        public _IBTGAPEvents_InquiryCompleteEventHandler m_InquiryCompleteDelegate;
        [ComVisible(true)]
        public _IBTGAPEvents_LocalServiceStateChangeEventHandler m_LocalServiceStateChangeDelegate;
        /// <summary>
        /// Connection-point cookie stored by whoever registers this sink. It stays 0 until that
        /// code assigns it.
        /// </summary>
        [ComVisible(true)]
        public int m_dwCookie;

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create sinks. Because
        /// every field starts null, each callback is a no-op until a delegate is assigned.
        /// </summary>
        internal _IBTGAPEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_DiscoveryEventDelegate = null;
            this.m_DeviceFoundDelegate = null;
            this.m_DeviceLostDelegate = null;
            this.m_DeviceFoundNoFiltersDelegate = null;
            this.m_InquiryCompleteDelegate = null;
            this.m_LocalServiceStateChangeDelegate = null;
        }

        [ComVisible(true)]
        public void DeviceFound(object pDevice, object bstrUuid, object BdAddr, int uAttributes)
        {
            // A callback that arrives with no handler is dropped silently instead of throwing a
            // NullReferenceException back into the COM caller.
            if (this.m_DeviceFoundDelegate != null)
            {
                this.m_DeviceFoundDelegate(pDevice, bstrUuid, BdAddr, uAttributes);
            }
        }

        [ComVisible(true)]
        public void DeviceFoundNoFilters(object pDevice, object bstrUuid, object BdAddr, int uAttributes)
        {
            if (this.m_DeviceFoundNoFiltersDelegate != null)
            {
                this.m_DeviceFoundNoFiltersDelegate(pDevice, bstrUuid, BdAddr, uAttributes);
            }
        }

        [ComVisible(true)]
        public void DeviceLost(object pDevice)
        {
            if (this.m_DeviceLostDelegate != null)
            {
                this.m_DeviceLostDelegate(pDevice);
            }
        }

        [ComVisible(true)]
        public void DiscoveryEvent(object InEvent, short iEvent, int vEvent)
        {
            if (this.m_DiscoveryEventDelegate != null)
            {
                this.m_DiscoveryEventDelegate(InEvent, iEvent, vEvent);
            }
        }

        /// <summary>
        /// The parameter order here is int then short, the reverse of DiscoveryEvent's short then
        /// int. The delegate must match this order.
        /// </summary>
        [ComVisible(true)]
        public void InquiryComplete(int iEvent, short vEvent)
        {
            if (this.m_InquiryCompleteDelegate != null)
            {
                this.m_InquiryCompleteDelegate(iEvent, vEvent);
            }
        }

        [ComVisible(true)]
        public void LocalServiceStateChange(object InEvent)
        {
            if (this.m_LocalServiceStateChangeDelegate != null)
            {
                this.m_LocalServiceStateChangeDelegate(InEvent);
            }
        }
    }
}
