/*
 * Declares a COM-imported coclass whose methods have no managed body. Each extern call is routed
 * by the runtime to the COM object identified by the class GUID. Because the type is marked
 * creatable, constructing it with new creates that COM object. Callers pass a device address as a
 * VARIANT, start or stop a sync against it and read its state back through out parameters. Results
 * arrive asynchronously through the two events bound to the _IBTBUSApiEvents source interface.
 */
namespace BTSTACKSERVERLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    ///The BTBUSApiClass coclass exposes the following interfaces:
    ///    -    IBTBUSApi
    ///
    ///The BTBUSApiClass coclass supports the following event interfaces:
    ///    -    _IBTBUSApiEvents
    /// </summary>
    [ComImport()]
    [ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTBUSApiEvents\0")]
    [GuidAttribute("6980276B-7625-4C01-803F-170258CE9B45")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public class BTBUSApiClass : IBTBUSApi, BTBUSApi, _IBTBUSApiEvents_Event {

        /// <summary>
        /// The object argument is marshaled as a VARIANT; both integers are written by the COM
        /// object and hold no value until the call returns.
        /// </summary>
        [ComVisibleAttribute(true)]
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void BUS_GetSupportedFeatures([In, MarshalAs(UnmanagedType.Struct)] object bda, out int pSupported, out int pFeatures);

        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [ComVisibleAttribute(true)]
        public virtual extern void BUS_StartActiveSync([In, MarshalAs(UnmanagedType.Struct)] object bda);

        [ComVisibleAttribute(true)]
        [DispIdAttribute(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void BUS_StopActiveSync([In, MarshalAs(UnmanagedType.Struct)] object bda);

        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [ComVisibleAttribute(true)]
        public virtual extern void BUS_CreateServerConnection();

        [DispIdAttribute(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [ComVisibleAttribute(true)]
        public virtual extern void BUS_RemoveServerConnection();

        [DispIdAttribute(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [ComVisibleAttribute(true)]
        public virtual extern void GetActiveSyncState([In, MarshalAs(UnmanagedType.Struct)] object bda, out int pState);

        /// <summary>
        /// Adding or removing a handler subscribes to or unsubscribes from the COM event source
        /// named in ComSourceInterfaces.
        /// </summary>
        public virtual extern event _IBTBUSApiEvents_OnResponseEventHandler OnResponse;

        public virtual extern event _IBTBUSApiEvents_OnActiveSyncStateEventHandler OnActiveSyncState;
    }
}
