using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTLAPApiClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTLAPApi
    {
        [DispId(1)]
        void LAPCreateConnection([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In, MarshalAs(UnmanagedType.BStr)] string szServiceName, [In] int bServer);

        [DispId(2)]
        void LAPRemoveConnection([In] int bServer, [In] short nComPort);

        [DispId(3)]
        void LAPDisconnect([In, MarshalAs(UnmanagedType.Struct)] object bda);
    }

    /// <summary>
    /// Coclass interface: new BTLAPApi() creates BTLAPApiClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTLAPApiClass))]
    public interface BTLAPApi : IBTLAPApi, _IBTLAPApiEvents_Event
    {
    }
}
