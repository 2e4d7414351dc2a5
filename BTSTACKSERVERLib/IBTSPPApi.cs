using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTSPPApiClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTSPPApi
    {
        [DispId(1)]
        void SPPCreateConnection([In] [MarshalAs(UnmanagedType.Struct)] object bda, [In] [MarshalAs(UnmanagedType.Struct)] object guid, [In] [MarshalAs(UnmanagedType.BStr)] string szServiceName, [In] int IsService);

        [DispId(2)]
        void SPPRemoveConnection([In] int bServer, [In] short nComPort);
    }

    /// <summary>
    /// Coclass interface: new BTSPPApi() creates BTSPPApiClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTSPPApiClass))]
    public interface BTSPPApi : IBTSPPApi, _IBTSPPApiEvents_Event
    {
    }
}
