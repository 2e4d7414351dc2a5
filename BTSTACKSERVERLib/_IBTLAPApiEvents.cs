using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("C6BF0722-0CF0-4CAD-A9F2-178BE3ECA974")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTLAPApiEvents
    {
        [DispId(1)]
        void StateChange(System.Object address, System.Object name, System.Object deviceClass, System.Object serviceName, System.Int16 port, System.UInt32 state);
    }
}
