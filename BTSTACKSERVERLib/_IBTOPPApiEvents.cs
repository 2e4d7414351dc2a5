using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds. The parameters
    /// follow the file transfer events of the same kind (_IBTFTPApiEvents).
    /// </summary>
    [Guid("4E0DA662-800B-11D4-9A09-0001024873AA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTOPPApiEvents
    {
        [DispId(1)]
        void OnPull(int theOpID, [MarshalAs(UnmanagedType.BStr)] string fileName, int FileSize);

        [DispId(2)]
        void OnPush(int theOpID, [MarshalAs(UnmanagedType.BStr)] string fileName, int FileSize);

        [DispId(3)]
        void OnExchange(int theOpID, [MarshalAs(UnmanagedType.BStr)] string fileName, int FileSize);

        [DispId(4)]
        void OnProgress(int theOpID, short TrfType, [MarshalAs(UnmanagedType.BStr)] string fileName, int NumBytes, int FileSize);

        [DispId(5)]
        void OnAbort(int theOpID);

        [DispId(6)]
        void OnOpen(int theOpID);

        [DispId(7)]
        void OnClose(int theOpID);

        [DispId(8)]
        void OnPushEx(int theOpID, [MarshalAs(UnmanagedType.BStr)] string fileName, int FileSize);

        [DispId(9)]
        void OnSlideShowModeChanged(int theOpID, int mode);
    }
}
