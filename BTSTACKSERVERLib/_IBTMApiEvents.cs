using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("5905CA92-5E87-11D4-98EC-006008BF430C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTMApiEvents
    {
        [DispId(1)]
        void ConfigurationReset();

        [DispId(2)]
        void DeviceReset(int lpData);

        [DispId(3)]
        void DeviceStatus(int dwSvcEventType, int dwResultCode);
    }
}
