using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTHCRPApiClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTHCRPApi
    {
        [DispId(1)]
        void HCRPCreateConnection([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In, MarshalAs(UnmanagedType.BStr)] string szServiceName);

        [DispId(2)]
        void HCRPRemoveConnection();
    }

    /// <summary>
    /// Coclass interface: new BTHCRPApi() creates BTHCRPApiClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTHCRPApiClass))]
    public interface BTHCRPApi : IBTHCRPApi, _IBTHCRPApiEvents_Event
    {
    }
}
