using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTHidApiClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTHidApi
    {
        [DispId(1)]
        void HidConnect([MarshalAs(UnmanagedType.Struct)] object bda, int lParam);

        [DispId(2)]
        void HidDisconnect([MarshalAs(UnmanagedType.Struct)] object bda, int lParam);
    }

    /// <summary>
    /// Coclass interface: new BTHidApi() creates BTHidApiClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTHidApiClass))]
    public interface BTHidApi : IBTHidApi, _IBTHidApiEvents_Event
    {
    }
}
