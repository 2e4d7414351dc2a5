using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTPBAPApiClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTPBAPApi
    {
        [DispId(1)]
        void PBAPConnectPbapServer([In] [MarshalAs(UnmanagedType.Struct)] object bda, [In] [MarshalAs(UnmanagedType.BStr)] string serviceName);

        [DispId(2)]
        void PBAPDisconnectPbapServer([In] [MarshalAs(UnmanagedType.Struct)] object bda, [In] int lHandle);

        [DispId(3)]
        void PBAPDownloadPhonebook([In] int lOption);

        [DispId(4)]
        void PBAPReadPhonebookEntry([In] int lIndex);

        [DispId(5)]
        void PBAPFindPhonebookEntryByName([In] [MarshalAs(UnmanagedType.BStr)] string Name, out int lIndex);

        [DispId(6)]
        void PBAPFindPhonebookEntryByNumber([In] [MarshalAs(UnmanagedType.BStr)] string phoneNumber, out int lIndex);
    }

    /// <summary>
    /// Coclass interface: new BTPBAPApi() creates BTPBAPApiClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTPBAPApiClass))]
    public interface BTPBAPApi : IBTPBAPApi, _IBTPBAPApiEvents_Event
    {
    }
}
