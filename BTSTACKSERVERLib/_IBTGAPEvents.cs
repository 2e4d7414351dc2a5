using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("7FBB43FF-548E-4A6E-A445-15BCA291EC31")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTGAPEvents
    {
        [DispId(1)]
        void DiscoveryEvent(object InEvent, short iEvent, int vEvent);

        [DispId(2)]
        void DeviceFound(object pDevice, object bstrUuid, object BdAddr, int uAttributes);

        [DispId(3)]
        void DeviceLost(object pDevice);

        [DispId(4)]
        void DeviceFoundNoFilters(object pDevice, object bstrUuid, object BdAddr, int uAttributes);

        [DispId(5)]
        void InquiryComplete(int iEvent, short vEvent);

        [DispId(6)]
        void LocalServiceStateChange(object InEvent);
    }
}
