using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTSYNCApiClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTSYNCApi
    {
        [DispId(1)]
        void SYNC_Synchronize([In] [MarshalAs(UnmanagedType.Struct)] object bda, [In] [MarshalAs(UnmanagedType.Struct)] object guid, [In] [MarshalAs(UnmanagedType.BStr)] string szServiceName, [In] int lDataTypes);

        [DispId(2)]
        void SYNC_CreateServerConnection([In] [MarshalAs(UnmanagedType.Struct)] object guid);

        [DispId(3)]
        void SYNC_RemoveServerConnection();

        [DispId(4)]
        void SYNC_Abort();

        [DispId(5)]
        void SYNC_ResolveConflict([In] int lHandle, [In] int lDecision, [In] int bApplyToAll);

        [DispId(6)]
        void SYNC_Authorize0Vcf([In] int lHandle, [In] int lRequest, [In] int lResponse, [In] [MarshalAs(UnmanagedType.BStr)] string szName);

        [DispId(7)]
        void SYNC_DeleteConfirmation([In] int lDecision, [In] int bApplyToAll);

        [DispId(8)]
        void SYNC_Backup([In] [MarshalAs(UnmanagedType.Struct)] object bda, [In] [MarshalAs(UnmanagedType.Struct)] object guid, [In] int lDataTypes, [In] [MarshalAs(UnmanagedType.BStr)] string szPath);
    }

    /// <summary>
    /// Coclass interface: new BTSYNCApi() creates BTSYNCApiClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTSYNCApiClass))]
    public interface BTSYNCApi : IBTSYNCApi, _IBTSYNCApiEvents_Event
    {
    }
}
