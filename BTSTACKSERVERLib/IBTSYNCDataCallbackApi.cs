using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTSYNCDataCallbackApiClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTSYNCDataCallbackApi
    {
        [DispId(1)]
        void SYNC_AcceptRequest([In] int lHandle, [In] int bAccept);
    }

    /// <summary>
    /// Coclass interface: new BTSYNCDataCallbackApi() creates BTSYNCDataCallbackApiClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTSYNCDataCallbackApiClass))]
    public interface BTSYNCDataCallbackApi : IBTSYNCDataCallbackApi, _IBTSYNCDataCallbackEvents_Event
    {
    }
}
