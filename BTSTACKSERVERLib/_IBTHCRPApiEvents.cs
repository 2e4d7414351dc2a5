using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("195C6BB3-89EC-49D4-903D-9ABC3CF5A4A0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTHCRPApiEvents
    {
        [DispId(1)]
        void StateChange(object device, object name, object address, object service, uint state);
    }
}
