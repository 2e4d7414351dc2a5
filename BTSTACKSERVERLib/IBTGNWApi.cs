using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTGNWApiClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTGNWApi
    {
        [DispId(1)]
        void GNWCreateConnection([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In, MarshalAs(UnmanagedType.BStr)] string szServiceName, [In] int bServer);

        [DispId(2)]
        void GNWRemoveConnection([In, MarshalAs(UnmanagedType.Struct)] object guid, [In] int bServer);
    }

    /// <summary>
    /// Coclass interface: new BTGNWApi() creates BTGNWApiClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTGNWApiClass))]
    public interface BTGNWApi : IBTGNWApi, _IBTGNWApiEvents_Event
    {
    }
}
