using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("FDCBFB46-3C33-4E59-B2A8-BB3F1757365A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTHAGApiEvents
    {
        [DispId(1)]
        void StateChange(object pHandsFreeProxyAddr, object devclass, object StateMask, int RoamStatus, int ServiceList);

        [DispId(2)]
        void ConnectRequest(object pHandsFreeProxyAddr, object devclass, object addr);

        [DispId(3)]
        void VRStateChange(object pHandsFreeProxyAddr, int VRState, object handle);

        [DispId(4)]
        void AVStreamingChange(int newState);
    }
}
