/*
 * Declares the FTP client and server calls as an IDispatch interface bound by DispId. A client
 * session starts with FTP_ClientOpen, whose out handle is then passed as lHandle to every other
 * client call up to FTP_ClientClose.
 */
using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTFTPApiClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTFTPApi
    {
        /// <summary>
        /// addr and guid travel as VARIANTs because of MarshalAs Struct; pHandle is filled in by
        /// the call and names the session for the later methods.
        /// </summary>
        [DispId(1)]
        void FTP_ClientOpen([In, MarshalAs(UnmanagedType.Struct)] object addr, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In, MarshalAs(UnmanagedType.BStr)] string szServiceName, out int pHandle);

        [DispId(2)]
        void FTP_ClientClose([In] int lHandle);

        [DispId(3)]
        void FTP_PutFile([In] int lHandle, [MarshalAs(UnmanagedType.BStr)] string szName);

        [DispId(4)]
        void FTP_GetFile([In] int lHandle, [In, MarshalAs(UnmanagedType.BStr)] string szFile, [In, MarshalAs(UnmanagedType.BStr)] string szLocal);

        /// <summary>
        /// Takes only the handle and returns void, so this call hands no listing back to the
        /// caller.
        /// </summary>
        [DispId(5)]
        void FTP_FolderListing([In] int lHandle);

        [DispId(6)]
        void FTP_ChangeFolder([In] int lHandle, [In, MarshalAs(UnmanagedType.BStr)] string szFolder);

        [DispId(7)]
        void FTP_DeleteFile([In] int lHandle, [In, MarshalAs(UnmanagedType.BStr)] string szFolder);

        [DispId(8)]
        void FTP_Abort([In] int lHandle);

        [DispId(9)]
        void FTP_Parent([In] int lHandle);

        [DispId(10)]
        void FTP_Root([In] int lHandle);

        [DispId(11)]
        void FTP_CreateEmpty([In] int lHandle, [In, MarshalAs(UnmanagedType.BStr)] string szFile);

        [DispId(12)]
        void FTP_CreateFolder([In] int lHandle, [In, MarshalAs(UnmanagedType.BStr)] string szFolder);

        /// <summary>
        /// Server calls take no handle: the server connection is set up with a service GUID and
        /// torn down with FTP_RemoveServerConnection, which takes no arguments.
        /// </summary>
        [DispId(14)]
        void FTP_CreateServerConnection([In, MarshalAs(UnmanagedType.Struct)] object guid);

        [DispId(15)]
        void FTP_RemoveServerConnection();
    }

    /// <summary>
    /// Coclass interface: new BTFTPApi() creates BTFTPApiClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTFTPApiClass))]
    public interface BTFTPApi : IBTFTPApi, _IBTFTPApiEvents_Event
    {
    }
}
