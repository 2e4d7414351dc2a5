using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTProximityClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTProximity
    {
        [DispId(1)]
        void ProximityGetMode(out int pMode);

        [DispId(2)]
        void ProximityEnable([In] long prox_dev_addr, [In] int bUnlock);

        [DispId(3)]
        void ProximityDisable([In] int bUnlock);

        [DispId(4)]
        void ProximityIsEnabled(out int pCurrentState, out long bda, [In] long remote_bda, out int fSupported, out int pConnected);

        [DispId(5)]
        void ProximityGetRSSILock([In] long addr, out double pnRSSILock);

        [DispId(6)]
        void ProximitySetRSSILock([In] long addr, [In] double nRSSILock);
    }

    /// <summary>
    /// Coclass interface: new BTProximity() creates BTProximityClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTProximityClass))]
    public interface BTProximity : IBTProximity, _IBTProximityEvents_Event
    {
    }
}
