using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTOPPDataCallbackApiClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTOPPDataCallbackApi
    {
        [DispId(1)]
        void OPP_AcceptRequest([In] int lHandle, [In] int bAccept);
    }

    /// <summary>
    /// Coclass interface: new BTOPPDataCallbackApi() creates BTOPPDataCallbackApiClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTOPPDataCallbackApiClass))]
    public interface BTOPPDataCallbackApi : IBTOPPDataCallbackApi, _IBTOPPDataCallbackEvents_Event
    {
    }
}
