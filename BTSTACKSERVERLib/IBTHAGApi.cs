using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTHAGApiClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTHAGApi
    {
        [DispId(1)]
        void HAGCreateServerConnection();

        [DispId(2)]
        void HAGRemoveServerConnection([In] int lHandle);

        [DispId(3)]
        void HAGConnectHeadset([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.BStr)] string serviceName);

        [DispId(4)]
        void HAGDisconnectHeadset([In, MarshalAs(UnmanagedType.Struct)] object bda, [In] int lHandle);

        [DispId(5)]
        void HAGConnectConfirm([In, MarshalAs(UnmanagedType.Struct)] object bda, [In] int lStatus);

        [DispId(6)]
        void HAGConnectHeadsetUuid([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.BStr)] string serviceName, [In] int Uuid);

        [DispId(7)]
        void HAGVROperation([In] int lOperation);

        [DispId(8)]
        void HAGAVStreamingQuery(out int plThrottleBytes);
    }

    /// <summary>
    /// Coclass interface: new BTHAGApi() creates BTHAGApiClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTHAGApiClass))]
    public interface BTHAGApi : IBTHAGApi, _IBTHAGApiEvents_Event
    {
    }
}
