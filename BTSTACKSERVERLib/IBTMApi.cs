using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTMApiClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTMApi
    {
        [DispId(1)]
        void DeviceReset([In] [MarshalAs(UnmanagedType.IDispatch)] object lpDispatch);

        [DispId(2)]
        void DeviceUp(out int nFlag);

        [DispId(3)]
        void Initialize();

        [DispId(4)]
        void Terminate();

        [DispId(5)]
        void ResetConfiguration();
    }

    /// <summary>
    /// Coclass interface: new BTMApi() creates BTMApiClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTMApiClass))]
    public interface BTMApi : IBTMApi, _IBTMApiEvents_Event
    {
    }
}
