using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTDUNApiClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTDUNApi
    {
        [DispId(1)]
        void DUNCreateConnection([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In, MarshalAs(UnmanagedType.BStr)] string szServiceName, [In] int IsServer);

        [DispId(2)]
        void DUNRemoveConnection([In] int bServer, [In] short nComPort);
    }

    /// <summary>
    /// Coclass interface: new BTDUNApi() creates BTDUNApiClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTDUNApiClass))]
    public interface BTDUNApi : IBTDUNApi, _IBTDUNApiEvents_Event
    {
    }
}
