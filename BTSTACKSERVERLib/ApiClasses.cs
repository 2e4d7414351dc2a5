/*
 * Declares managed wrappers for the COM classes of one type library, one class per API group: GAP,
 * GNW, HAG, HCRP, HSP, Hid and LAP. Each class is a ComImport coclass. Constructing one with new
 * makes the runtime create the COM object named by its Guid, and each extern method call is
 * forwarded to that object through the interfaces the class implements. Parameters typed object
 * are marshaled as VARIANTs and strings as BSTRs. Callbacks run the other way: handlers attached
 * through the add/remove members or event declarations are connected to the source interface named
 * in ComSourceInterfaces, so the COM object can call back into managed code.
 */
namespace BTSTACKSERVERLib {
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// All seven classes carry this same attribute set. ComSourceInterfaces names the event
    /// interface in a string ended by \0. ClassInterfaceType.None stops the runtime from generating
    /// a class interface, so calls go through the implemented interfaces. FCanCreate marks the
    /// coclass as creatable.
    /// </summary>
    [ComImport()]
    [ComSourceInterfaces("BTSTACKSERVERLib._IBTGAPEvents\0")]
    [Guid("B405D36C-76B3-43F0-98FD-4193F41B7A10")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComVisible(true)]
    public class BTGAPApiClass : IBTGAPApi, BTGAPApi, _IBTGAPEvents_Event {
        
        /// <summary>
        /// DispId is the dispatch member number the COM side uses to identify the call. bda and
        /// pin_code travel as VARIANTs with pin_code_len beside them, and the trusted mask is split
        /// across two separate 32-bit unsigned integers, low and hi.
        /// </summary>
        [DispId(1)]
        [ComVisible(true)]
        public virtual extern void GAPBond([In, MarshalAs(UnmanagedType.Struct)] object bda, [In] int pin_code_len, [In, MarshalAs(UnmanagedType.Struct)] object pin_code, [In] uint trusted_mask_low, [In] uint trusted_mask_hi);
        
        [DispId(2)]
        [ComVisible(true)]
        public virtual extern void GAPStopInquiry();
        
        /// <summary>
        /// force_new is a plain 32-bit int, like the other b-prefixed switches in this file, not a
        /// managed bool.
        /// </summary>
        [DispId(3)]
        [ComVisible(true)]
        public virtual extern void GAPStartDiscovery([In, MarshalAs(UnmanagedType.Struct)] object bda, [In] int force_new);
        
        /// <summary>
        /// The list comes back only as the returned VARIANT, so callers must cast or unwrap the
        /// object. p_list_size is passed by reference, so the caller must supply an int variable
        /// next to the max_size cap.
        /// </summary>
        [DispId(4)]
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GAPGetAvailableServices([In, MarshalAs(UnmanagedType.Struct)] object bda, [In] ref int p_list_size, [In] int max_size);
        
        [DispId(5)]
        [ComVisible(true)]
        public virtual extern void GAPStartServiceDiscovery([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In] int force_new);
        
        /// <summary>
        /// lpDispatch is marshaled as an IDispatch pointer, so the object passed must be reachable
        /// through IDispatch. UnregisterSink takes the same kind of pointer, and the two calls work
        /// as a pair on one sink object.
        /// </summary>
        [DispId(6)]
        [ComVisible(true)]
        public virtual extern void RegisterSink([In, MarshalAs(UnmanagedType.IDispatch)] object lpDispatch, [In] uint dwCallingProcessID);
        
        /// <summary>
        /// bEnableNoFiltersCB has no [In] attribute, but a by-value int is still marshaled only
        /// inward.
        /// </summary>
        [DispId(7)]
        [ComVisible(true)]
        public virtual extern void GAPStartInquiry(int bEnableNoFiltersCB);
        
        /// <summary>
        /// Same shape as GAPGetAvailableServices but with no bda: the size goes by reference, the
        /// cap by value, and the result is a VARIANT.
        /// </summary>
        [DispId(8)]
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GAPGetLocalServices([In] ref int p_list_size, [In] int max_size);
        
        [DispId(9)]
        [ComVisible(true)]
        public virtual extern void UnregisterSink([In, MarshalAs(UnmanagedType.IDispatch)] object lpDispatch);
        
        /// <summary>
        /// lNumFilters is passed separately from the filters VARIANT, so the count and the contents
        /// are two independent arguments that the caller must keep consistent.
        /// </summary>
        [DispId(10)]
        [ComVisible(true)]
        public virtual extern void GAPStartFilteredInquiry([In] int lFilterType, [In] int lDuration, [In] int lNumFilters, [In, MarshalAs(UnmanagedType.Struct)] object filters);
        
        /// <summary>
        /// Identifies one connection by bda, guid and the serviceName BSTR, plus bIsServer, and
        /// returns the statistics as a VARIANT.
        /// </summary>
        [DispId(11)]
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GAPGetConnectionStats([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In, MarshalAs(UnmanagedType.BStr)] string serviceName, int bIsServer);
        
        [DispId(12)]
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GAPGetActiveConnections([In] ref int plListSize, [In] int lMaxSize);
        
        /// <summary>
        /// bda is [In, Out] by reference, so the VARIANT the caller passes may come back changed.
        /// plState and pulOpParam are out parameters filled by the call and need no starting value.
        /// </summary>
        [DispId(13)]
        [ComVisible(true)]
        public virtual extern void GAPGetServiceState([In, Out, MarshalAs(UnmanagedType.Struct)] ref object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In, MarshalAs(UnmanagedType.BStr)] string serviceName, out int plState, out int pulOpParam);
        
        /// <summary>
        /// Has the same signature as GAPGetServiceState and differs only in its dispatch member
        /// number, so swapping the two calls would compile without error.
        /// </summary>
        [DispId(14)]
        [ComVisible(true)]
        public virtual extern void GAPGetApplicationState([In, Out, MarshalAs(UnmanagedType.Struct)] ref object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In, MarshalAs(UnmanagedType.BStr)] string serviceName, out int plState, out int pulOpParam);
        
        /// <summary>
        /// Unlike the other list methods, the count here is an out parameter rather than ref, so no
        /// incoming value is read from it. lMaxDevices is the only input.
        /// </summary>
        [DispId(15)]
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GAPGetInquiredDevices(out int plNumDevices, [In] int lMaxDevices);
        
        /// <summary>
        /// Takes the device and guid VARIANTs only, with no service name or server switch.
        /// </summary>
        [DispId(16)]
        [ComVisible(true)]
        public virtual extern void GAPRemoveExtAppConnection([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid);
        
        /// <summary>
        /// Adds lFilter to the GAPGetAvailableServices argument list under its own dispatch number
        /// 17.
        /// </summary>
        [DispId(17)]
        [ComVisible(true)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GAPGetAvailableServicesEx([In, MarshalAs(UnmanagedType.Struct)] object bda, [In] ref int p_list_size, [In] int max_size, [In] int lFilter);

        /// <summary>
        /// These accessor pairs implement _IBTGAPEvents_Event for six events. Each add attaches a
        /// delegate to the matching callback of _IBTGAPEvents, and each remove detaches it.
        /// </summary>
        public virtual extern void add_DiscoveryEvent(_IBTGAPEvents_DiscoveryEventEventHandler value);

        public virtual extern void remove_DiscoveryEvent(_IBTGAPEvents_DiscoveryEventEventHandler value);

        public virtual extern void add_DeviceFound(_IBTGAPEvents_DeviceFoundEventHandler value);

        public virtual extern void remove_DeviceFound(_IBTGAPEvents_DeviceFoundEventHandler value);

        public virtual extern void add_DeviceLost(_IBTGAPEvents_DeviceLostEventHandler value);

        public virtual extern void remove_DeviceLost(_IBTGAPEvents_DeviceLostEventHandler value);

        public virtual extern void add_DeviceFoundNoFilters(_IBTGAPEvents_DeviceFoundNoFiltersEventHandler value);

        public virtual extern void remove_DeviceFoundNoFilters(_IBTGAPEvents_DeviceFoundNoFiltersEventHandler value);

        public virtual extern void add_InquiryComplete(_IBTGAPEvents_InquiryCompleteEventHandler value);

        public virtual extern void remove_InquiryComplete(_IBTGAPEvents_InquiryCompleteEventHandler value);

        public virtual extern void add_LocalServiceStateChange(_IBTGAPEvents_LocalServiceStateChangeEventHandler value);

        public virtual extern void remove_LocalServiceStateChange(_IBTGAPEvents_LocalServiceStateChangeEventHandler value);
    }
    
    /// <summary>
    /// GNWCreateConnection needs device, guid, service name and bServer. GNWRemoveConnection
    /// identifies the connection only by guid and bServer, with no device argument.
    /// </summary>
    [ComImport()]
    [ComSourceInterfaces("BTSTACKSERVERLib._IBTGNWApiEvents\0")]
    [Guid("527BA1C6-653C-4980-8C57-7542655E5C5D")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComVisible(true)]
    public class BTGNWApiClass : IBTGNWApi, BTGNWApi, _IBTGNWApiEvents_Event {
        
        [DispId(1)]
        [ComVisible(true)]
        public virtual extern void GNWCreateConnection([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In, MarshalAs(UnmanagedType.BStr)] string szServiceName, [In] int bServer);
        
        [DispId(2)]
        [ComVisible(true)]
        public virtual extern void GNWRemoveConnection([In, MarshalAs(UnmanagedType.Struct)] object guid, [In] int bServer);

        /// <summary>
        /// StateChange is the only event this class exposes, through this accessor pair.
        /// </summary>
        public virtual extern void add_StateChange(_IBTGNWApiEvents_StateChangeEventHandler value);

        public virtual extern void remove_StateChange(_IBTGNWApiEvents_StateChangeEventHandler value);
    }
    
    /// <summary>
    /// HAG wrapper: its server connection, headset connect and disconnect, voice operation and
    /// streaming query calls are exposed in DispId order 1 to 8.
    /// </summary>
    [ComImport()]
    [ComSourceInterfaces("BTSTACKSERVERLib._IBTHAGApiEvents\0")]
    [Guid("906D0E71-55E7-478C-ACC4-8F1ACEF0B0B3")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComVisible(true)]
    public class BTHAGApiClass : IBTHAGApi, BTHAGApi, _IBTHAGApiEvents_Event {
        
        /// <summary>
        /// Takes no arguments. HAGRemoveServerConnection and HAGDisconnectHeadset identify a
        /// connection by an int lHandle instead.
        /// </summary>
        [DispId(1)]
        [ComVisible(true)]
        public virtual extern void HAGCreateServerConnection();
        
        [DispId(2)]
        [ComVisible(true)]
        public virtual extern void HAGRemoveServerConnection([In] int lHandle);
        
        [DispId(3)]
        [ComVisible(true)]
        public virtual extern void HAGConnectHeadset([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.BStr)] string serviceName);
        
        [DispId(4)]
        [ComVisible(true)]
        public virtual extern void HAGDisconnectHeadset([In, MarshalAs(UnmanagedType.Struct)] object bda, [In] int lHandle);
        
        /// <summary>
        /// The answer is a plain int lStatus, passed together with the device VARIANT.
        /// </summary>
        [DispId(5)]
        [ComVisible(true)]
        public virtual extern void HAGConnectConfirm([In, MarshalAs(UnmanagedType.Struct)] object bda, [In] int lStatus);
        
        /// <summary>
        /// Unlike the guid VARIANTs used elsewhere, the Uuid here is a plain int.
        /// </summary>
        [DispId(6)]
        [ComVisible(true)]
        public virtual extern void HAGConnectHeadsetUuid([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.BStr)] string serviceName, [In] int Uuid);
        
        /// <summary>
        /// lOperation is an int code, passed by value.
        /// </summary>
        [DispId(7)]
        [ComVisible(true)]
        public virtual extern void HAGVROperation([In] int lOperation);
        
        /// <summary>
        /// The only HAG method that returns data: plThrottleBytes is an out int filled by the call.
        /// </summary>
        [DispId(8)]
        [ComVisible(true)]
        public virtual extern void HAGAVStreamingQuery(out int plThrottleBytes);

        /// <summary>
        /// This class declares its four events with the event keyword, so callers subscribe with +=
        /// and -=, not through explicit add/remove methods.
        /// </summary>
        public virtual extern event _IBTHAGApiEvents_StateChangeEventHandler StateChange;

        public virtual extern event _IBTHAGApiEvents_ConnectRequestEventHandler ConnectRequest;

        public virtual extern event _IBTHAGApiEvents_VRStateChangeEventHandler VRStateChange;

        public virtual extern event _IBTHAGApiEvents_AVStreamingChangeEventHandler AVStreamingChange;
    }
    
    [ComImport()]
    [ComSourceInterfaces("BTSTACKSERVERLib._IBTHCRPApiEvents\0")]
    [Guid("30901039-8378-40B1-A820-D2C961DD77E6")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComVisible(true)]
    public class BTHCRPApiClass : IBTHCRPApi, BTHCRPApi, _IBTHCRPApiEvents_Event {
        
        /// <summary>
        /// HCRPRemoveConnection takes no arguments at all, so the object itself, not a handle,
        /// selects the connection to remove.
        /// </summary>
        [DispId(1)]
        [ComVisible(true)]
        public virtual extern void HCRPCreateConnection([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In, MarshalAs(UnmanagedType.BStr)] string szServiceName);
        
        [DispId(2)]
        [ComVisible(true)]
        public virtual extern void HCRPRemoveConnection();

        public virtual extern event _IBTHCRPApiEvents_StateChangeEventHandler StateChange;
    }
    
    [ComImport()]
    [ComSourceInterfaces("BTSTACKSERVERLib._IBTHSPApiEvents\0")]
    [Guid("8C054332-823C-4775-BB6E-87CFF1199E14")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComVisible(true)]
    public class BTHSPApiClass : IBTHSPApi, BTHSPApi, _IBTHSPApiEvents_Event {
        
        /// <summary>
        /// The HSP server connection calls mirror the HAG ones, also keyed by an int lHandle.
        /// </summary>
        [DispId(1)]
        [ComVisible(true)]
        public virtual extern void HSPCreateServerConnection();
        
        [DispId(2)]
        [ComVisible(true)]
        public virtual extern void HSPRemoveServerConnection([In] int lHandle);
        
        [DispId(3)]
        [ComVisible(true)]
        public virtual extern void HSPConnectGateway([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.BStr)] string serviceName);
        
        [DispId(4)]
        [ComVisible(true)]
        public virtual extern void HSPDisconnectGateway([In, MarshalAs(UnmanagedType.Struct)] object bda, [In] int lHandle);
        
        [DispId(5)]
        [ComVisible(true)]
        public virtual extern void HSPConnectConfirm([In, MarshalAs(UnmanagedType.Struct)] object bda, [In] int lStatus);
        
        [DispId(6)]
        [ComVisible(true)]
        public virtual extern void HSPConnectGatewayUuid([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.BStr)] string serviceName, [In] int Uuid);
        
        /// <summary>
        /// The number travels as a BSTR string, not as digits.
        /// </summary>
        [DispId(7)]
        [ComVisible(true)]
        public virtual extern void HSPDial([In, MarshalAs(UnmanagedType.BStr)] string phone_number);
        
        [DispId(8)]
        [ComVisible(true)]
        public virtual extern void HSPRedial();
        
        /// <summary>
        /// The call-control methods from HSPAnswer to HSPPrivacy select a call by the int lCallId.
        /// </summary>
        [DispId(9)]
        [ComVisible(true)]
        public virtual extern void HSPAnswer([In] int lCallId);
        
        /// <summary>
        /// bOnOff is an int switch, the same as in HSPPrivacy.
        /// </summary>
        [DispId(10)]
        [ComVisible(true)]
        public virtual extern void HSPHold([In] int lCallId, [In] int bOnOff);
        
        [DispId(11)]
        [ComVisible(true)]
        public virtual extern void HSPHangup([In] int lCallId);
        
        [DispId(12)]
        [ComVisible(true)]
        public virtual extern void HSPPrivacy([In] int lCallId, [In] int bOnOff);
        
        /// <summary>
        /// iNum is a single int per call, so a sequence needs one call per element.
        /// </summary>
        [DispId(13)]
        [ComVisible(true)]
        public virtual extern void HSPDtmf([In] int iNum);
        
        [DispId(14)]
        [ComVisible(true)]
        public virtual extern void HSPGetCallerID([In] int lCallId, [Out, MarshalAs(UnmanagedType.BStr)] string szCallerID);
        
        [DispId(15)]
        [ComVisible(true)]
        public virtual extern void HSPGetCallerName([In] int lCallId, [Out, MarshalAs(UnmanagedType.BStr)] string szCallerName);
        
        [DispId(16)]
        [ComVisible(true)]
        public virtual extern void HSPGetCallerPicture([In] int lCallId, [Out, MarshalAs(UnmanagedType.BStr)] string szFileName);

        /// <summary>
        /// Four accessor pairs connect handlers to _IBTHSPApiEvents, the same pattern the GAP class
        /// uses.
        /// </summary>
        public virtual extern void add_StateChange(_IBTHSPApiEvents_StateChangeEventHandler value);

        public virtual extern void remove_StateChange(_IBTHSPApiEvents_StateChangeEventHandler value);

        public virtual extern void add_ConnectRequest(_IBTHSPApiEvents_ConnectRequestEventHandler value);

        public virtual extern void remove_ConnectRequest(_IBTHSPApiEvents_ConnectRequestEventHandler value);

        public virtual extern void add_CallStatusChange(_IBTHSPApiEvents_CallStatusChangeEventHandler value);

        public virtual extern void remove_CallStatusChange(_IBTHSPApiEvents_CallStatusChangeEventHandler value);

        public virtual extern void add_PhoneStatusChange(_IBTHSPApiEvents_PhoneStatusChangeEventHandler value);

        public virtual extern void remove_PhoneStatusChange(_IBTHSPApiEvents_PhoneStatusChangeEventHandler value);
    }
    
    /// <summary>
    /// HidConnect and HidDisconnect carry no [In] attributes. bda is still a VARIANT and lParam a
    /// by-value int.
    /// </summary>
    [ComImport()]
    [ComSourceInterfaces("BTSTACKSERVERLib._IBTHidApiEvents\0")]
    [Guid("B9F3599E-72F8-48B5-8E59-F6252969B52A")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComVisible(true)]
    public class BTHidApiClass : IBTHidApi, BTHidApi, _IBTHidApiEvents_Event {
        
        [DispId(1)]
        [ComVisible(true)]
        public virtual extern void HidConnect([MarshalAs(UnmanagedType.Struct)] object bda, int lParam);
        
        [DispId(2)]
        [ComVisible(true)]
        public virtual extern void HidDisconnect([MarshalAs(UnmanagedType.Struct)] object bda, int lParam);

        public virtual extern void add_StateChanged(_IBTHidApiEvents_StateChangedEventHandler value);

        public virtual extern void remove_StateChanged(_IBTHidApiEvents_StateChangedEventHandler value);
    }
    
    /// <summary>
    /// LAPRemoveConnection selects the connection by bServer and a 16-bit short nComPort, not by
    /// device. LAPDisconnect takes only the device VARIANT.
    /// </summary>
    [ComImport()]
    [ComSourceInterfaces("BTSTACKSERVERLib._IBTLAPApiEvents\0")]
    [Guid("46DD1EA7-6E5A-4014-A366-DC264FFD482E")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComVisible(true)]
    public class BTLAPApiClass : IBTLAPApi, BTLAPApi, _IBTLAPApiEvents_Event {
        
        [DispId(1)]
        [ComVisible(true)]
        public virtual extern void LAPCreateConnection([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In, MarshalAs(UnmanagedType.BStr)] string szServiceName, [In] int bServer);
        
        [DispId(2)]
        [ComVisible(true)]
        public virtual extern void LAPRemoveConnection([In] int bServer, [In] short nComPort);
        
        [DispId(3)]
        [ComVisible(true)]
        public virtual extern void LAPDisconnect([In, MarshalAs(UnmanagedType.Struct)] object bda);

        /// <summary>
        /// The single StateChange event is attached and detached through this pair.
        /// </summary>
        public virtual extern void add_StateChange(_IBTLAPApiEvents_StateChangeEventHandler value);

        public virtual extern void remove_StateChange(_IBTLAPApiEvents_StateChangeEventHandler value);
    }
}
