/*
 * Declares a creatable COM coclass with calls to create and remove a connection, plus one
 * StateChange event from _IBTFaxApiEvents; the COM object behind the runtime implements all of
 * them.
 */
namespace BTSTACKSERVERLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    ///The BTFaxApiClass coclass exposes the following interfaces:
    ///    -    IBTFaxApi
    ///
    ///The BTFaxApiClass coclass supports the following event interfaces:
    ///    -    _IBTFaxApiEvents
    /// </summary>
    [ComImport()]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("DC50A422-BA41-11D4-9026-0080BD080808")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTFaxApiEvents\0")]
    [ComVisibleAttribute(true)]
    public class BTFaxApiClass : IBTFaxApi, BTFaxApi, _IBTFaxApiEvents_Event {

        /// <summary>
        /// Has the same signature as DUNCreateConnection: a VARIANT address and guid, a BSTR
        /// service name and an int server flag.
        /// </summary>
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [ComVisibleAttribute(true)]
        public virtual extern void FAXCreateConnection([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In, MarshalAs(UnmanagedType.BStr)] string szServiceName, [In] int IsServer);

        [ComVisibleAttribute(true)]
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FAXRemoveConnection([In] int bServer, [In] short nComPort);

        /// <summary>
        /// The event is exposed as explicit add_ and remove_ methods; both are extern, so
        /// subscription bookkeeping happens in the runtime's COM event bridge.
        /// </summary>
        public virtual extern void add_StateChange(_IBTFaxApiEvents_StateChangeEventHandler value);

        public virtual extern void remove_StateChange(_IBTFaxApiEvents_StateChangeEventHandler value);
    }
}
