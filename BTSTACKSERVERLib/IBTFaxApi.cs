using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTFaxApiClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTFaxApi
    {
        [DispId(1)]
        void FAXCreateConnection([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In, MarshalAs(UnmanagedType.BStr)] string szServiceName, [In] int IsServer);

        [DispId(2)]
        void FAXRemoveConnection([In] int bServer, [In] short nComPort);
    }

    /// <summary>
    /// Coclass interface: new BTFaxApi() creates BTFaxApiClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTFaxApiClass))]
    public interface BTFaxApi : IBTFaxApi, _IBTFaxApiEvents_Event
    {
    }
}
