/*
 * Exposes eight creatable COM component classes to C#; each is bound to its COM class by the Guid
 * attribute, so `new` creates the native object rather than a managed one. Every method is an
 * extern marked InternalCall, so its body lives in the COM server: the runtime marshals the
 * arguments, invokes the member, and turns a failing HRESULT into an exception. Results come back
 * in two ways: through out parameters on calls, and through events from the interface named in
 * ComSourceInterfaces. The classes hold no managed state of their own, and the int handles passed
 * between calls are plain values that the managed side never checks.
 */
namespace BTSTACKSERVERLib {
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

  #region Component class BTOPPDataCallbackApiClass

  /// <summary>
  /// ClassInterfaceType.None means no class interface is generated, so callers reach
  /// OPP_AcceptRequest through the implemented interfaces, and DispId 1 identifies it for
  /// late-bound calls.
  /// </summary>
  [ComImport]
  [Guid("23423D82-C492-11D4-9185-0080BD080808")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces(typeof(_IBTOPPDataCallbackEvents))]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComVisible(true)]
  public class BTOPPDataCallbackApiClass : IBTOPPDataCallbackApi, BTOPPDataCallbackApi, _IBTOPPDataCallbackEvents_Event {

    /// <summary>
    /// Both arguments are int, and lHandle is passed through unchanged; bAccept is an integer flag,
    /// so a C# bool has to be converted first, for example bAccept ? 1 : 0.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void OPP_AcceptRequest([In] int lHandle, [In] int bAccept);

  }

  #endregion

  #region Component class BTMAPApiClass

  [ComImport]
  [Guid("EA69DB98-C711-4D29-818D-0276E25B43B1")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces(typeof(_IBTMAPApiEvents))]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComVisible(true)]
  public class BTMAPApiClass : IBTMAPApi, BTMAPApi, _IBTMAPApiEvents_Event {

    /// <summary>
    /// UnmanagedType.Struct marshals bda as a VARIANT, so the caller boxes whatever value the
    /// server accepts into it, and serviceName goes over as a BSTR. The call returns void, so it
    /// hands back no handle, even though the other MAP calls take an lHandle.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void MAPConnectMessageServer([In] [MarshalAs(UnmanagedType.Struct)] object bda, [In] [MarshalAs(UnmanagedType.BStr)] string serviceName);

    /// <summary>
    /// This call disconnects by int handle. MAPDisconnectMessageServerBDA (DispId 9) instead takes
    /// the same bda and serviceName pair that MAPConnectMessageServer receives.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void MAPDisconnectMessageServer([In] int lHandle);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void MAPSetNotification([In] int lHandle, [In] int bEnable);

    /// <summary>
    /// bUnread, like bEnable above, is an int flag rather than a bool.
    /// </summary>
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void MAPDownloadMessage([In] int lHandle, [In] int bUnread);

    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void MAPReadMessage([In] int lHandle, [In] int lIndex);

    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void MAPSendMessage([In] int lHandle, [In] [MarshalAs(UnmanagedType.BStr)] string recipient, [In] [MarshalAs(UnmanagedType.BStr)] string textMessage);

    /// <summary>
    /// All four parameters share the int type, so swapping lStatusType and lValue still compiles.
    /// The order handle, index, status type, value has to be kept by hand.
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void MAPDeleteMessage([In] int lHandle, [In] int lIndex, [In] int lStatusType, [In] int lValue);

    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void MAPSetFolder([In] int lHandle, [In] [MarshalAs(UnmanagedType.BStr)] string Folder);

    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void MAPDisconnectMessageServerBDA([In] [MarshalAs(UnmanagedType.Struct)] object bda, [In] [MarshalAs(UnmanagedType.BStr)] string serviceName);

    /// <summary>
    /// Unlike BTMApiClass, BTPBAPApiClass, BTSPPApiClass and BTSYNCApiClass, this class declares
    /// its notifications as C# events, so handlers are attached with += and detached with -=.
    /// </summary>
    public virtual extern event _IBTMAPApiEvents_StateChangeEventHandler StateChange;

    public virtual extern event _IBTMAPApiEvents_MessageStatusNotifyEventHandler MessageStatusNotify;

    public virtual extern event _IBTMAPApiEvents_ReadMessageCompleteEventHandler ReadMessageComplete;
  }

  #endregion

  #region Component class BTMApiClass

  /// <summary>
  /// Its five methods carry DispIds 1 to 5. Its three notifications are reached through paired add_
  /// and remove_ methods that each take a handler, rather than through event declarations.
  /// </summary>
  [ComImport]
  [Guid("51FA2736-5DEE-11D4-98E8-006008BF430C")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces(typeof(_IBTMApiEvents))]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComVisible(true)]
  public class BTMApiClass : IBTMApi, BTMApi, _IBTMApiEvents_Event {

    /// <summary>
    /// IDispatch marshalling means the object must be usable through late binding on the COM side.
    /// A managed object passed here is exposed to the server through a COM-callable wrapper.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void DeviceReset([In] [MarshalAs(UnmanagedType.IDispatch)] object lpDispatch);

    /// <summary>
    /// nFlag is filled by the server. Because the method returns void, this out value is its only
    /// result.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void DeviceUp(out int nFlag);

    /// <summary>
    /// Initialize and Terminate take no arguments and return nothing, so any failure reaches the
    /// caller only as an exception raised from the HRESULT.
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void Initialize();

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void Terminate();

    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void ResetConfiguration();

    /// <summary>
    /// As with any event accessor, removal matches delegates by equality. Pass to remove_ the same
    /// delegate (or an equal one) that was given to add_, otherwise the handler stays attached.
    /// </summary>
    public virtual extern void add_ConfigurationReset(_IBTMApiEvents_ConfigurationResetEventHandler value);

    public virtual extern void remove_ConfigurationReset(_IBTMApiEvents_ConfigurationResetEventHandler value);

    public virtual extern void add_DeviceReset(_IBTMApiEvents_DeviceResetEventHandler value);

    public virtual extern void remove_DeviceReset(_IBTMApiEvents_DeviceResetEventHandler value);

    public virtual extern void add_DeviceStatus(_IBTMApiEvents_DeviceStatusEventHandler value);

    public virtual extern void remove_DeviceStatus(_IBTMApiEvents_DeviceStatusEventHandler value);
  }

  #endregion

  #region Component class BTPBAPApiClass

  /// <summary>
  /// The connect and disconnect calls take bda as a VARIANT. The download, read and find calls take
  /// no handle at all.
  /// </summary>
  [ComImport]
  [Guid("89F9C419-7C4F-4F49-AFBD-7818E8F2DADE")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces(typeof(_IBTPBAPApiEvents))]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComVisible(true)]
  public class BTPBAPApiClass : IBTPBAPApi, BTPBAPApi, _IBTPBAPApiEvents_Event {

    /// <summary>
    /// Like the MAP connect call, this returns no handle. PBAPDisconnectPbapServer, however, needs
    /// both the bda and an lHandle.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void PBAPConnectPbapServer([In] [MarshalAs(UnmanagedType.Struct)] object bda, [In] [MarshalAs(UnmanagedType.BStr)] string serviceName);

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void PBAPDisconnectPbapServer([In] [MarshalAs(UnmanagedType.Struct)] object bda, [In] int lHandle);

    /// <summary>
    /// PBAPDownloadPhonebook and PBAPReadPhonebookEntry take no handle, unlike their MAP
    /// counterparts. They act on whatever state the server holds rather than on a connection chosen
    /// by the caller.
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void PBAPDownloadPhonebook([In] int lOption);

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void PBAPReadPhonebookEntry([In] int lIndex);

    /// <summary>
    /// The index found for Name comes back only through the out parameter. It has the same int type
    /// that PBAPReadPhonebookEntry takes, so it can be passed straight to that call.
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void PBAPFindPhonebookEntryByName([In] [MarshalAs(UnmanagedType.BStr)] string Name, out int lIndex);

    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void PBAPFindPhonebookEntryByNumber([In] [MarshalAs(UnmanagedType.BStr)] string phoneNumber, out int lIndex);

    /// <summary>
    /// The three notifications here use add_ and remove_ methods rather than event declarations.
    /// </summary>
    public virtual extern void add_StateChange(_IBTPBAPApiEvents_StateChangeEventHandler value);

    public virtual extern void remove_StateChange(_IBTPBAPApiEvents_StateChangeEventHandler value);

    public virtual extern void add_PBAPReadPhonebookComplete(_IBTPBAPApiEvents_PBAPReadPhonebookCompleteEventHandler value);

    public virtual extern void remove_PBAPReadPhonebookComplete(_IBTPBAPApiEvents_PBAPReadPhonebookCompleteEventHandler value);

    public virtual extern void add_PhonebookStatusChange(_IBTPBAPApiEvents_PhonebookStatusChangeEventHandler value);

    public virtual extern void remove_PhonebookStatusChange(_IBTPBAPApiEvents_PhonebookStatusChangeEventHandler value);
  }

  #endregion

  #region Component class BTProximityClass

  /// <summary>
  /// Addresses on this class are C# long, a 64-bit integer, not the VARIANT bda used by the other
  /// classes, so callers pass a number rather than an object.
  /// </summary>
  [ComImport]
  [Guid("CD02263E-2CE5-4395-99D2-866595350073")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces(typeof(_IBTProximityEvents))]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComVisible(true)]
  public class BTProximityClass : IBTProximity, BTProximity, _IBTProximityEvents_Event {

    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void ProximityGetMode(out int pMode);

    /// <summary>
    /// bUnlock is an int flag, and prox_dev_addr is the only address input.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void ProximityEnable([In] long prox_dev_addr, [In] int bUnlock);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void ProximityDisable([In] int bUnlock);

    /// <summary>
    /// remote_bda is the only input; the other four parameters are outputs filled by the server.
    /// The out parameter bda is separate from remote_bda, so the two must not be confused when
    /// reading results.
    /// </summary>
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void ProximityIsEnabled(out int pCurrentState, out long bda, [In] long remote_bda, out int fSupported, out int pConnected);

    /// <summary>
    /// The lock value is a double both here and in ProximitySetRSSILock, so a value read for an
    /// addr can be written back for the same addr without conversion. For example, 12.5 read here
    /// can be passed unchanged to the setter.
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void ProximityGetRSSILock([In] long addr, out double pnRSSILock);

    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void ProximitySetRSSILock([In] long addr, [In] double nRSSILock);

    public virtual extern event _IBTProximityEvents_OnProximityStatusChangeEventHandler OnProximityStatusChange;
  }

  #endregion

  #region Component class BTSPPApiClass

  /// <summary>
  /// It has one create method, one remove method and one StateChange notification, reached through
  /// add_ and remove_ methods.
  /// </summary>
  [ComImport]
  [Guid("2EB66C5C-35C5-4FDA-8E49-49A8218D9238")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces(typeof(_IBTSPPApiEvents))]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComVisible(true)]
  public class BTSPPApiClass : IBTSPPApi, BTSPPApi, _IBTSPPApiEvents_Event {

    /// <summary>
    /// Both bda and guid are boxed into VARIANTs rather than typed as System.Guid, so the caller
    /// supplies whatever representation the server accepts. szServiceName goes as a BSTR, and
    /// IsService is an int flag.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void SPPCreateConnection([In] [MarshalAs(UnmanagedType.Struct)] object bda, [In] [MarshalAs(UnmanagedType.Struct)] object guid, [In] [MarshalAs(UnmanagedType.BStr)] string szServiceName, [In] int IsService);

    /// <summary>
    /// nComPort is a 16-bit short, so a value above 32767 cannot be passed without overflow.
    /// bServer is an int flag.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void SPPRemoveConnection([In] int bServer, [In] short nComPort);

    public virtual extern void add_StateChange(_IBTSPPApiEvents_StateChangeEventHandler value);

    public virtual extern void remove_StateChange(_IBTSPPApiEvents_StateChangeEventHandler value);
  }

  #endregion

  #region Component class BTSYNCApiClass

  /// <summary>
  /// All eight methods return void. The conflict, authorization and delete-confirmation calls pass
  /// their decisions as plain ints, and the managed side does not check them.
  /// </summary>
  [ComImport]
  [Guid("0DCE1F17-9C9F-487E-A166-7BB1FCC44EAA")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces(typeof(_IBTSYNCApiEvents))]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComVisible(true)]
  public class BTSYNCApiClass : IBTSYNCApi, BTSYNCApi, _IBTSYNCApiEvents_Event {

    /// <summary>
    /// The parameter order is bda, guid, service name, data types. SYNC_Backup puts lDataTypes
    /// third and a path last, so positional calls should be checked against each signature.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void SYNC_Synchronize([In] [MarshalAs(UnmanagedType.Struct)] object bda, [In] [MarshalAs(UnmanagedType.Struct)] object guid, [In] [MarshalAs(UnmanagedType.BStr)] string szServiceName, [In] int lDataTypes);

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void SYNC_CreateServerConnection([In] [MarshalAs(UnmanagedType.Struct)] object guid);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void SYNC_RemoveServerConnection();

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void SYNC_Abort();

    /// <summary>
    /// bApplyToAll is an int flag, and SYNC_DeleteConfirmation takes one as well.
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void SYNC_ResolveConflict([In] int lHandle, [In] int lDecision, [In] int bApplyToAll);

    /// <summary>
    /// This is the only SYNC call that mixes three ints with a BSTR name. The handle, request and
    /// response values are forwarded as given.
    /// </summary>
    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void SYNC_Authorize0Vcf([In] int lHandle, [In] int lRequest, [In] int lResponse, [In] [MarshalAs(UnmanagedType.BStr)] string szName);

    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void SYNC_DeleteConfirmation([In] int lDecision, [In] int bApplyToAll);

    /// <summary>
    /// guid is again a VARIANT, while szPath is marshaled as a BSTR.
    /// </summary>
    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void SYNC_Backup([In] [MarshalAs(UnmanagedType.Struct)] object bda, [In] [MarshalAs(UnmanagedType.Struct)] object guid, [In] int lDataTypes, [In] [MarshalAs(UnmanagedType.BStr)] string szPath);

    /// <summary>
    /// Four notifications are wired through add_ and remove_ method pairs, each taking its own
    /// handler type.
    /// </summary>
    public virtual extern void add_OnSynchronize(_IBTSYNCApiEvents_OnSynchronizeEventHandler value);

    public virtual extern void remove_OnSynchronize(_IBTSYNCApiEvents_OnSynchronizeEventHandler value);

    public virtual extern void add_OnProgress(_IBTSYNCApiEvents_OnProgressEventHandler value);

    public virtual extern void remove_OnProgress(_IBTSYNCApiEvents_OnProgressEventHandler value);

    public virtual extern void add_OnAbort(_IBTSYNCApiEvents_OnAbortEventHandler value);

    public virtual extern void remove_OnAbort(_IBTSYNCApiEvents_OnAbortEventHandler value);

    public virtual extern void add_OnObject(_IBTSYNCApiEvents_OnObjectEventHandler value);

    public virtual extern void remove_OnObject(_IBTSYNCApiEvents_OnObjectEventHandler value);
  }

  #endregion

  #region Component class BTSYNCDataCallbackApiClass

  /// <summary>
  /// It pairs one reply method with one event, OnDataRequest, which is declared as a C# event.
  /// </summary>
  [ComImport]
  [Guid("193E34DF-0513-4367-82BB-8F64E6F41D64")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces(typeof(_IBTSYNCDataCallbackEvents))]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComVisible(true)]
  public class BTSYNCDataCallbackApiClass : IBTSYNCDataCallbackApi, BTSYNCDataCallbackApi, _IBTSYNCDataCallbackEvents_Event {

    /// <summary>
    /// This matches OPP_AcceptRequest on BTOPPDataCallbackApiClass, with the same DispId 1 and the
    /// same two int parameters, one handle and one accept flag.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [ComVisible(true)]
    public virtual extern void SYNC_AcceptRequest([In] int lHandle, [In] int bAccept);

    /// <summary>
    /// Handlers are attached with += and removed with -= on the same delegate, and they receive
    /// notifications from the _IBTSYNCDataCallbackEvents source named on the class.
    /// </summary>
    public virtual extern event _IBTSYNCDataCallbackEvents_OnDataRequestEventHandler OnDataRequest;
  }

  #endregion

}
