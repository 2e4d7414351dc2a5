using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("B248F0CD-EC04-42B7-BB5F-9A48761EA64F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTFTPApiEvents
    {
        [DispId(1)]
        void OnOpen(int theOpID, int FTPee);

        [DispId(2)]
        void OnClose(int theOpID, int FTPee);

        [DispId(3)]
        void OnPut(int theOpID, [MarshalAs(UnmanagedType.BStr)] string fileName, int FileSize);

        [DispId(4)]
        void OnGet(int theOpID, [MarshalAs(UnmanagedType.BStr)] string fileName, int FileSize);

        [DispId(5)]
        void OnDelete(int theOpID, [MarshalAs(UnmanagedType.BStr)] string fullyQual, int FolderCount);

        [DispId(6)]
        void OnAbort(int theOpID, int FTPee);

        [DispId(7)]
        void OnProgress(int theOpID, short TrfType, [MarshalAs(UnmanagedType.BStr)] string fileName, int NumBytes, int FileSize, int FTPObj);

        [DispId(8)]
        void OnFolderListing(int theOpID, [MarshalAs(UnmanagedType.Struct)] object ftpdir, int ObjCount, int FTPObj);

        [DispId(9)]
        void OnChangeFolder(int theOpID, int FTPee, [MarshalAs(UnmanagedType.BStr)] string fullyQual, int FolderCount);

        [DispId(10)]
        void OnCreate(int theOpID, [MarshalAs(UnmanagedType.BStr)] string fullyQual, int FolderCount);
    }
}
