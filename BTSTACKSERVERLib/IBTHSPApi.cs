/*
 * Declares a late-bound view of the HSP server object whose calls go through IDispatch by DispId.
 * A remote device is named by a VARIANT address plus a BSTR service name. Calls on a server
 * connection or a call take an int handle or call id. On/off choices go as ints, not bools.
 */
using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTHSPApiClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTHSPApi
    {
        [DispId(1)]
        void HSPCreateServerConnection();

        /// <summary>
        /// The handle is a plain int passed by value; it is the only link between this call and the
        /// connection it removes.
        /// </summary>
        [DispId(2)]
        void HSPRemoveServerConnection([In] int lHandle);

        [DispId(3)]
        void HSPConnectGateway([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.BStr)] string serviceName);

        [DispId(4)]
        void HSPDisconnectGateway([In, MarshalAs(UnmanagedType.Struct)] object bda, [In] int lHandle);

        [DispId(5)]
        void HSPConnectConfirm([In, MarshalAs(UnmanagedType.Struct)] object bda, [In] int lStatus);

        /// <summary>
        /// Same as DispId 3 with an extra int Uuid at the end.
        /// </summary>
        [DispId(6)]
        void HSPConnectGatewayUuid([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.BStr)] string serviceName, [In] int Uuid);

        /// <summary>
        /// The number crosses as a BSTR with no parsing on this side.
        /// </summary>
        [DispId(7)]
        void HSPDial([In, MarshalAs(UnmanagedType.BStr)] string phone_number);

        [DispId(8)]
        void HSPRedial();

        [DispId(9)]
        void HSPAnswer([In] int lCallId);

        /// <summary>
        /// bOnOff is an int; COM sees only the integer value, not a .NET bool.
        /// </summary>
        [DispId(10)]
        void HSPHold([In] int lCallId, [In] int bOnOff);

        [DispId(11)]
        void HSPHangup([In] int lCallId);

        [DispId(12)]
        void HSPPrivacy([In] int lCallId, [In] int bOnOff);

        [DispId(13)]
        void HSPDtmf([In] int iNum);

        [DispId(14)]
        void HSPGetCallerID([In] int lCallId, [Out, MarshalAs(UnmanagedType.BStr)] string szCallerID);

        [DispId(15)]
        void HSPGetCallerName([In] int lCallId, [Out, MarshalAs(UnmanagedType.BStr)] string szCallerName);

        [DispId(16)]
        void HSPGetCallerPicture([In] int lCallId, [Out, MarshalAs(UnmanagedType.BStr)] string szFileName);
    }

    /// <summary>
    /// Coclass interface: new BTHSPApi() creates BTHSPApiClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTHSPApiClass))]
    public interface BTHSPApi : IBTHSPApi, _IBTHSPApiEvents_Event
    {
    }
}
