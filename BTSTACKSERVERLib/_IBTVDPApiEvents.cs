using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("35AD8829-BDDD-49A8-B4BF-34004098432C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTVDPApiEvents
    {
        [DispId(1)]
        void OnVdpStatusChange(System.Int32 status, System.Object data);
    }
}
