/*
 * Exposes a native configuration object to C# as properties. Each getter and setter forwards
 * directly to a matching UltraSyncWrapperPINVOKE call on the stored pointer, so values live only
 * in native memory. readConfig is the one method that does more than get or set a single value,
 * and what it fills in is decided natively. Numeric, bool and enum accessors return whatever the
 * native call gives, while string accessors also rethrow any exception the native side left
 * pending. The native object is deleted once, and only if this instance owns it.
 */
using System;
using System.Runtime.InteropServices;

public class CConfig : IDisposable {
  /// <summary>
  /// The HandleRef pairs the native pointer with this wrapper, which keeps the wrapper reachable
  /// until each P/Invoke call that uses it returns.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Whether Dispose must delete the native object; when false, Dispose only drops the pointer and
  /// leaves the object to another owner.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// CConfig has no public constructor, so each instance comes from this one, given an existing
  /// pointer and a flag saying whether it takes ownership.
  /// </summary>
  internal CConfig(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass a CConfig to native calls; a null CConfig becomes a zero handle
  /// instead of throwing here.
  /// </summary>
  internal static HandleRef getCPtr(CConfig obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs the same Dispose for wrappers that were never disposed; on that path Dispose runs on the
  /// finalizer thread.
  /// </summary>
  ~CConfig() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock on this instance stops two concurrent Dispose calls from both passing the zero
    // check and both reaching the delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UltraSyncWrapperPINVOKE.delete_CConfig(swigCPtr);
        }
        // Zeroing the pointer makes any later Dispose skip the whole block; getters and setters
        // called after this pass a zero handle to native code.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when nothing was freed, so any explicit Dispose removes the finalizer.
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Virtual only on the C# side: an override runs for C# callers, but native code is not
  /// redirected to it, because this class connects no callbacks.
  /// </summary>
  public virtual void readConfig() {
    UltraSyncWrapperPINVOKE.CConfig_readConfig(swigCPtr);
  }

  /// <summary>
  /// Crosses the boundary as an int. Combined values such as eLogFiles (0x3E) pass through intact,
  /// and an int that matches no member still casts back to LOGTYPE without error.
  /// </summary>
  public LOGTYPE m_Clogger_loggingBits { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_Clogger_loggingBits_set(swigCPtr, (int)value);
    } 
    get {
      LOGTYPE ret = (LOGTYPE)UltraSyncWrapperPINVOKE.CConfig_m_Clogger_loggingBits_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Strings, unlike the numeric and bool members, are checked against SWIGPendingException; an
  /// error raised during the native call is thrown here after the call returns.
  /// </summary>
  public string m_Clogger_LogFileName { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_Clogger_LogFileName_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.CConfig_m_Clogger_LogFileName_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// This member and the next two are copied to and from native memory as they are, with no range
  /// check in this wrapper.
  /// </summary>
  public uint m_Clogger_InitialLogObjects { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_Clogger_InitialLogObjects_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.CConfig_m_Clogger_InitialLogObjects_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_Clogger_GrowLogObjects { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_Clogger_GrowLogObjects_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.CConfig_m_Clogger_GrowLogObjects_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_Clogger_WriteThreadWait { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_Clogger_WriteThreadWait_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.CConfig_m_Clogger_WriteThreadWait_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Like every bool member in this class, it is read and written without a pending-exception
  /// check.
  /// </summary>
  public bool m_Clogger_SimulateOOM { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_Clogger_SimulateOOM_set(swigCPtr, value);
    } 
    get {
      bool ret = UltraSyncWrapperPINVOKE.CConfig_m_Clogger_SimulateOOM_get(swigCPtr);
      return ret;
    } 
  }

  public bool m_Clogger_bTestMode { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_Clogger_bTestMode_set(swigCPtr, value);
    } 
    get {
      bool ret = UltraSyncWrapperPINVOKE.CConfig_m_Clogger_bTestMode_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Held as text only; nothing in this wrapper parses or checks it.
  /// </summary>
  public string m_Clogger_TimeDateFormat { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_Clogger_TimeDateFormat_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.CConfig_m_Clogger_TimeDateFormat_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// First of six m_UDP_ members, each a uint passed straight through to native memory.
  /// </summary>
  public uint m_UDP_KeepAliveSendInterval { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_UDP_KeepAliveSendInterval_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.CConfig_m_UDP_KeepAliveSendInterval_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_UDP_KeepAliveRecvInterval { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_UDP_KeepAliveRecvInterval_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.CConfig_m_UDP_KeepAliveRecvInterval_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_UDP_SendTimeout { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_UDP_SendTimeout_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.CConfig_m_UDP_SendTimeout_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_UDP_DisconnectTimeout { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_UDP_DisconnectTimeout_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.CConfig_m_UDP_DisconnectTimeout_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// HubSocket and SpokeSocket are plain uint values like the members above; nothing here opens or
  /// checks a socket.
  /// </summary>
  public uint m_UDP_HubSocket { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_UDP_HubSocket_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.CConfig_m_UDP_HubSocket_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_UDP_SpokeSocket { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_UDP_SpokeSocket_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.CConfig_m_UDP_SpokeSocket_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// First of three m_CSyncJobList file-name strings (Csv, V1, V2), each of which rethrows pending
  /// native errors.
  /// </summary>
  public string m_CSyncJobListCsv_FileName { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_CSyncJobListCsv_FileName_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.CConfig_m_CSyncJobListCsv_FileName_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string m_CSyncJobListV1_FileName { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_CSyncJobListV1_FileName_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.CConfig_m_CSyncJobListV1_FileName_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string m_CSyncJobListV2_FileName { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_CSyncJobListV2_FileName_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.CConfig_m_CSyncJobListV2_FileName_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Three uint version numbers follow, one each for CSyncJobList, CSyncJob and CBriefcase, with no
  /// checks in this wrapper.
  /// </summary>
  public uint m_CSyncJobList_version { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_CSyncJobList_version_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.CConfig_m_CSyncJobList_version_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_CSyncJob_version { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_CSyncJob_version_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.CConfig_m_CSyncJob_version_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_CBriefcase_version { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_CBriefcase_version_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.CConfig_m_CBriefcase_version_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The Csv and V1 authentication file names are checked for pending exceptions like the other
  /// strings.
  /// </summary>
  public string m_CAuthenticationDataCsv_FileName { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_CAuthenticationDataCsv_FileName_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.CConfig_m_CAuthenticationDataCsv_FileName_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string m_CAuthenticationDataV1_FileName { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_CAuthenticationDataV1_FileName_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.CConfig_m_CAuthenticationDataV1_FileName_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Read and written as a plain bool; this wrapper does no encryption itself.
  /// </summary>
  public bool m_CAuthenticationData_EncryptData { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_CAuthenticationData_EncryptData_set(swigCPtr, value);
    } 
    get {
      bool ret = UltraSyncWrapperPINVOKE.CConfig_m_CAuthenticationData_EncryptData_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// An unsigned count, so zero is the smallest value a caller can set.
  /// </summary>
  public uint m_AuthenticationRetryCount { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_AuthenticationRetryCount_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.CConfig_m_AuthenticationRetryCount_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// A string member, so a pending native exception is thrown from its set or get.
  /// </summary>
  public string m_URL_Download { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_URL_Download_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.CConfig_m_URL_Download_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool m_bDisableCompression { 
    set {
      UltraSyncWrapperPINVOKE.CConfig_m_bDisableCompression_set(swigCPtr, value);
    } 
    get {
      bool ret = UltraSyncWrapperPINVOKE.CConfig_m_bDisableCompression_get(swigCPtr);
      return ret;
    } 
  }

}
