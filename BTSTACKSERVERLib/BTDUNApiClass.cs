/*
 * Wraps a creatable COM coclass whose two methods create and remove a connection and whose
 * StateChange event reports changes from the _IBTDUNApiEvents source; the runtime's COM bridge
 * supplies every method and event body.
 */
namespace BTSTACKSERVERLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    ///The BTDUNApiClass coclass exposes the following interfaces:
    ///    -    IBTDUNApi
    ///
    ///The BTDUNApiClass coclass supports the following event interfaces:
    ///    -    _IBTDUNApiEvents
    /// </summary>
    [ComImport()]
    [ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTDUNApiEvents\0")]
    [GuidAttribute("BDE3C238-9E6E-48AD-976A-150EEA183A21")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComVisibleAttribute(true)]
    public class BTDUNApiClass : IBTDUNApi, BTDUNApi, _IBTDUNApiEvents_Event {

        /// <summary>
        /// bda and guid are passed as VARIANTs and szServiceName as a BSTR; IsServer is a plain int
        /// flag rather than a bool.
        /// </summary>
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [ComVisibleAttribute(true)]
        public virtual extern void DUNCreateConnection([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In, MarshalAs(UnmanagedType.BStr)] string szServiceName, [In] int IsServer);

        /// <summary>
        /// Takes a flag and a short COM port number, not the address, guid or service name given to
        /// DUNCreateConnection.
        /// </summary>
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [ComVisibleAttribute(true)]
        public virtual extern void DUNRemoveConnection([In] int bServer, [In] short nComPort);

        public virtual extern event _IBTDUNApiEvents_StateChangeEventHandler StateChange;
    }
}
