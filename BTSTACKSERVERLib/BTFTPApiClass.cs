/*
 * Exposes a creatable COM coclass for file and folder operations with no managed code: the runtime
 * forwards each extern method to the COM object, and a failing call surfaces as an exception
 * rather than a returned code. A client session begins with FTP_ClientOpen, which writes an int
 * handle to its out parameter. The listing, navigation, transfer, create, delete and abort calls
 * and FTP_ClientClose each take an int handle argument. A separate pair of calls creates and
 * removes a server-side connection without any handle. Outcomes are reported through the
 * _IBTFTPApiEvents source, whose handlers are attached with explicit add_ and remove_ methods.
 */
namespace BTSTACKSERVERLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    ///The BTFTPApiClass coclass exposes the following interfaces:
    ///    -    IBTFTPApi
    ///
    ///The BTFTPApiClass coclass supports the following event interfaces:
    ///    -    _IBTFTPApiEvents
    /// </summary>
    [ComImport()]
    [GuidAttribute("6C7FD446-C88B-4EB6-8819-E89566F197FD")]
    [ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTFTPApiEvents\0")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public class BTFTPApiClass : IBTFTPApi, BTFTPApi, _IBTFTPApiEvents_Event {

        /// <summary>
        /// addr and guid travel as VARIANTs and szServiceName as a BSTR; pHandle only holds a
        /// usable value once the call returns without throwing.
        /// </summary>
        [ComVisibleAttribute(true)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(1)]
        public virtual extern void FTP_ClientOpen([In, MarshalAs(UnmanagedType.Struct)] object addr, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In, MarshalAs(UnmanagedType.BStr)] string szServiceName, out int pHandle);

        [ComVisibleAttribute(true)]
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FTP_ClientClose([In] int lHandle);

        [DispIdAttribute(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [ComVisibleAttribute(true)]
        public virtual extern void FTP_PutFile([In] int lHandle, [MarshalAs(UnmanagedType.BStr)] string szName);

        /// <summary>
        /// Takes two BSTR names in addition to the handle, in the order szFile then szLocal;
        /// swapping them changes which string the COM object receives in each position.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(4)]
        [ComVisibleAttribute(true)]
        public virtual extern void FTP_GetFile([In] int lHandle, [In, MarshalAs(UnmanagedType.BStr)] string szFile, [In, MarshalAs(UnmanagedType.BStr)] string szLocal);

        /// <summary>
        /// Takes only the handle and has no out parameter or return value, so listing data has no
        /// path back through this call and can only reach managed code through an event.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(5)]
        [ComVisibleAttribute(true)]
        public virtual extern void FTP_FolderListing([In] int lHandle);

        [DispIdAttribute(6)]
        [ComVisibleAttribute(true)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FTP_ChangeFolder([In] int lHandle, [In, MarshalAs(UnmanagedType.BStr)] string szFolder);

        [DispIdAttribute(7)]
        [ComVisibleAttribute(true)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FTP_DeleteFile([In] int lHandle, [In, MarshalAs(UnmanagedType.BStr)] string szFolder);

        [DispIdAttribute(8)]
        [ComVisibleAttribute(true)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FTP_Abort([In] int lHandle);

        /// <summary>
        /// FTP_Parent and FTP_Root, like FTP_Abort, take only the handle and return nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [ComVisibleAttribute(true)]
        [DispIdAttribute(9)]
        public virtual extern void FTP_Parent([In] int lHandle);

        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(10)]
        [ComVisibleAttribute(true)]
        public virtual extern void FTP_Root([In] int lHandle);

        [ComVisibleAttribute(true)]
        [DispIdAttribute(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FTP_CreateEmpty([In] int lHandle, [In, MarshalAs(UnmanagedType.BStr)] string szFile);

        [DispIdAttribute(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [ComVisibleAttribute(true)]
        public virtual extern void FTP_CreateFolder([In] int lHandle, [In, MarshalAs(UnmanagedType.BStr)] string szFolder);

        /// <summary>
        /// The server calls use dispatch IDs 14 and 15; the guid argument is passed as a VARIANT
        /// and no client handle is involved.
        /// </summary>
        [DispIdAttribute(14)]
        [ComVisibleAttribute(true)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FTP_CreateServerConnection([In, MarshalAs(UnmanagedType.Struct)] object guid);

        /// <summary>
        /// Takes no arguments and no handle, unlike the client-side calls.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispIdAttribute(15)]
        [ComVisibleAttribute(true)]
        public virtual extern void FTP_RemoveServerConnection();

        /// <summary>
        /// Events are exposed as explicit add_ and remove_ accessor methods rather than event
        /// declarations; each pair hands one handler to the runtime, which ties it to the matching
        /// member of _IBTFTPApiEvents.
        /// </summary>
        public virtual extern void add_OnOpen(_IBTFTPApiEvents_OnOpenEventHandler value);

        public virtual extern void remove_OnOpen(_IBTFTPApiEvents_OnOpenEventHandler value);

        public virtual extern void add_OnClose(_IBTFTPApiEvents_OnCloseEventHandler value);

        public virtual extern void remove_OnClose(_IBTFTPApiEvents_OnCloseEventHandler value);

        public virtual extern void add_OnPut(_IBTFTPApiEvents_OnPutEventHandler value);

        public virtual extern void remove_OnPut(_IBTFTPApiEvents_OnPutEventHandler value);

        public virtual extern void add_OnGet(_IBTFTPApiEvents_OnGetEventHandler value);

        public virtual extern void remove_OnGet(_IBTFTPApiEvents_OnGetEventHandler value);

        public virtual extern void add_OnDelete(_IBTFTPApiEvents_OnDeleteEventHandler value);

        public virtual extern void remove_OnDelete(_IBTFTPApiEvents_OnDeleteEventHandler value);

        public virtual extern void add_OnAbort(_IBTFTPApiEvents_OnAbortEventHandler value);

        public virtual extern void remove_OnAbort(_IBTFTPApiEvents_OnAbortEventHandler value);

        public virtual extern void add_OnProgress(_IBTFTPApiEvents_OnProgressEventHandler value);

        public virtual extern void remove_OnProgress(_IBTFTPApiEvents_OnProgressEventHandler value);

        public virtual extern void add_OnFolderListing(_IBTFTPApiEvents_OnFolderListingEventHandler value);

        public virtual extern void remove_OnFolderListing(_IBTFTPApiEvents_OnFolderListingEventHandler value);

        public virtual extern void add_OnChangeFolder(_IBTFTPApiEvents_OnChangeFolderEventHandler value);

        public virtual extern void remove_OnChangeFolder(_IBTFTPApiEvents_OnChangeFolderEventHandler value);

        /// <summary>
        /// FTP_CreateEmpty and FTP_CreateFolder have no out parameter, so any outcome they produce
        /// can reach managed code only through an event such as OnCreate.
        /// </summary>
        public virtual extern void add_OnCreate(_IBTFTPApiEvents_OnCreateEventHandler value);

        public virtual extern void remove_OnCreate(_IBTFTPApiEvents_OnCreateEventHandler value);
    }
}
