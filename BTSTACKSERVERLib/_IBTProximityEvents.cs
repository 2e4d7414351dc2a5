using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("56305A1D-1DB4-4DA0-90A9-6850EFB60E39")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTProximityEvents
    {
        [DispId(1)]
        void OnProximityStatusChange(int svcEventType, long devID);
    }
}
