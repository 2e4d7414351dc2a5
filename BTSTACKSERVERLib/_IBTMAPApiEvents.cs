using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("75E80817-0FCE-46EF-A749-655B3CC0169A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTMAPApiEvents
    {
        [DispId(1)]
        void StateChange(object device, object name, object address, int state, int reason);

        [DispId(2)]
        void MessageStatusNotify(int handle, int folder, int status, int type, [MarshalAs(UnmanagedType.BStr)] string message);

        [DispId(3)]
        void ReadMessageComplete(int handle, int result, [MarshalAs(UnmanagedType.BStr)] string sender, [MarshalAs(UnmanagedType.BStr)] string recipient, [MarshalAs(UnmanagedType.BStr)] string subject, [MarshalAs(UnmanagedType.BStr)] string body, int flags);
    }
}
