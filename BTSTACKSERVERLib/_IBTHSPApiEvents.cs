using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("52BC8164-14DB-47EF-A8E5-3F48D2F2CB7B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTHSPApiEvents
    {
        [DispId(1)]
        void StateChange(System.Object address, System.Object name, System.Object deviceClass, System.Int32 state, System.Int32 reason);

        [DispId(2)]
        void ConnectRequest(System.Object address, System.Object name, System.Object deviceClass, System.Int32 handle);

        [DispId(3)]
        void CallStatusChange(System.Int32 callId, System.Int32 status, System.Int32 direction, System.Int32 mode);

        [DispId(4)]
        void PhoneStatusChange(System.Int32 indicator, System.Int32 value, System.Int32 extra, System.String text);
    }
}
