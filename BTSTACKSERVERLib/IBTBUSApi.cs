using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTBUSApiClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTBUSApi
    {
        [DispId(1)]
        void BUS_GetSupportedFeatures([In, MarshalAs(UnmanagedType.Struct)] object bda, out int pSupported, out int pFeatures);

        [DispId(2)]
        void BUS_StartActiveSync([In, MarshalAs(UnmanagedType.Struct)] object bda);

        [DispId(3)]
        void BUS_StopActiveSync([In, MarshalAs(UnmanagedType.Struct)] object bda);

        [DispId(4)]
        void BUS_CreateServerConnection();

        [DispId(5)]
        void BUS_RemoveServerConnection();

        [DispId(6)]
        void GetActiveSyncState([In, MarshalAs(UnmanagedType.Struct)] object bda, out int pState);
    }

    /// <summary>
    /// Coclass interface: new BTBUSApi() creates BTBUSApiClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTBUSApiClass))]
    public interface BTBUSApi : IBTBUSApi, _IBTBUSApiEvents_Event
    {
    }
}
