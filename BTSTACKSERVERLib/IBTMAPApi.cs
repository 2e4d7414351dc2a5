using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTMAPApiClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTMAPApi
    {
        [DispId(1)]
        void MAPConnectMessageServer([In] [MarshalAs(UnmanagedType.Struct)] object bda, [In] [MarshalAs(UnmanagedType.BStr)] string serviceName);

        [DispId(2)]
        void MAPDisconnectMessageServer([In] int lHandle);

        [DispId(3)]
        void MAPSetNotification([In] int lHandle, [In] int bEnable);

        [DispId(4)]
        void MAPDownloadMessage([In] int lHandle, [In] int bUnread);

        [DispId(5)]
        void MAPReadMessage([In] int lHandle, [In] int lIndex);

        [DispId(6)]
        void MAPSendMessage([In] int lHandle, [In] [MarshalAs(UnmanagedType.BStr)] string recipient, [In] [MarshalAs(UnmanagedType.BStr)] string textMessage);

        [DispId(7)]
        void MAPDeleteMessage([In] int lHandle, [In] int lIndex, [In] int lStatusType, [In] int lValue);

        [DispId(8)]
        void MAPSetFolder([In] int lHandle, [In] [MarshalAs(UnmanagedType.BStr)] string Folder);

        [DispId(9)]
        void MAPDisconnectMessageServerBDA([In] [MarshalAs(UnmanagedType.Struct)] object bda, [In] [MarshalAs(UnmanagedType.BStr)] string serviceName);
    }

    /// <summary>
    /// Coclass interface: new BTMAPApi() creates BTMAPApiClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTMAPApiClass))]
    public interface BTMAPApi : IBTMAPApi, _IBTMAPApiEvents_Event
    {
    }
}
