/*
 * Exposes a native library object to managed code. Nearly every instance method forwards to a
 * function in UltraSyncWrapperPINVOKE with the held native pointer, and many then throw any
 * exception the native call left pending. The public constructor creates and owns the native
 * object and connects it to this managed instance; Dispose or the finalizer deletes it once.
 * Methods and properties that return job, briefcase, config or transfer objects wrap native
 * pointers with the ownership argument false. Callbacks are installed by passing only their native
 * pointer, and separate reset methods take no argument.
 */
using System;
using System.Runtime.InteropServices;

public class UltrasyncLib : IDisposable {
  /// <summary>
  /// Pointer to the native library object. Dispose zeroes it, and calls made after that pass a null
  /// pointer to native code.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object itself. It is cleared before the delete
  /// so the object is deleted at most once.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing pointer. Unlike the public constructor, it does not call
  /// SwigDirectorConnect; ownership follows cMemoryOwn.
  /// </summary>
  internal UltrasyncLib(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero pointer, so native calls receive null instead of a managed
  /// exception being thrown here.
  /// </summary>
  internal static HandleRef getCPtr(UltrasyncLib obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~UltrasyncLib() {
    Dispose();
  }

  /// <summary>
  /// Deletes the native object only when this wrapper owns it, then zeroes the handle, so repeat
  /// calls do nothing. Non-owning wrappers just drop the pointer.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UltraSyncWrapperPINVOKE.delete_UltrasyncLib(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public
enum UltrasyncLibStatus {
    Ultrasync_Success = 0,
    Ultrasync_NotRegistered = 1,
    Ultrasync_NotInitialized = 2,
    Ultrasync_OutOfResources = 3,
    Ultrasync_CommunicationError = 4,
    Ultrasync_AlreadyConnected = 5,
    Ultrasync_RemoteNotFound = 6,
    Ultrasync_InvalidParameter = 7,
    Ultrasync_NotConnected = 8,
    Ultrasync_SyncFailed = 9,
    Ultrasync_FileTransferError = 10,
    Ultrasync_UnresolvedConflicts = 11,
    Ultrasync_Cancelled = 12,
    Ultrasync_NotAuthenticated = 13,
    Ultrasync_InvalidUser = 14
  }

  /// <summary>
  /// Creates and owns a new native object, then connects it to this instance. The connect call uses
  /// the pointer set by the chained constructor, so it must come after that constructor.
  /// </summary>
  public UltrasyncLib() : this(UltraSyncWrapperPINVOKE.new_UltrasyncLib(), true) {
    SwigDirectorConnect();
  }

  /// <summary>
  /// Takes no instance pointer, so it acts without reference to any particular native object.
  /// </summary>
  public static void setDebugFlags() {
    UltraSyncWrapperPINVOKE.UltrasyncLib_setDebugFlags();
  }

  /// <summary>
  /// Casts the native status integer to the enum; for example, a native 8 becomes
  /// Ultrasync_NotConnected.
  /// </summary>
  public UltrasyncLibStatus GetErrorStatus() {
    UltrasyncLibStatus ret = (UltrasyncLibStatus)UltraSyncWrapperPINVOKE.UltrasyncLib_GetErrorStatus(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns the native boolean directly. There is no pending-exception check here, unlike the
  /// methods that take strings.
  /// </summary>
  public bool Initialize(bool bHub) {
    bool ret = UltraSyncWrapperPINVOKE.UltrasyncLib_Initialize(swigCPtr, bHub);
    return ret;
  }

  /// <summary>
  /// A null callback passes a zero pointer through getCPtr. The set methods for authentication
  /// prompt, authentication check, connection and path negotiation follow the same pattern.
  /// </summary>
  public void setProgressCallback(USLibProgressCallback pcb) {
    UltraSyncWrapperPINVOKE.UltrasyncLib_setProgressCallback(swigCPtr, USLibProgressCallback.getCPtr(pcb));
  }

  public void resetProgressCallback() {
    UltraSyncWrapperPINVOKE.UltrasyncLib_resetProgressCallback(swigCPtr);
  }

  public void setAuthenticationPromptCallback(USLibAuthenticationPromptCallback pcb) {
    UltraSyncWrapperPINVOKE.UltrasyncLib_setAuthenticationPromptCallback(swigCPtr, USLibAuthenticationPromptCallback.getCPtr(pcb));
  }

  public void resetAuthenticationPromptCallback() {
    UltraSyncWrapperPINVOKE.UltrasyncLib_resetAuthenticationPromptCallback(swigCPtr);
  }

  public void setAuthenticationCheckCallback(USLibAuthenticationCheckCallback pcb) {
    UltraSyncWrapperPINVOKE.UltrasyncLib_setAuthenticationCheckCallback(swigCPtr, USLibAuthenticationCheckCallback.getCPtr(pcb));
  }

  public void resetAuthenticationCheckCallback() {
    UltraSyncWrapperPINVOKE.UltrasyncLib_resetAuthenticationCheckCallback(swigCPtr);
  }

  public void setConnectionCallback(USLibConnectionCallback pcb) {
    UltraSyncWrapperPINVOKE.UltrasyncLib_setConnectionCallback(swigCPtr, USLibConnectionCallback.getCPtr(pcb));
  }

  public void resetConnectionCallback() {
    UltraSyncWrapperPINVOKE.UltrasyncLib_resetConnectionCallback(swigCPtr);
  }

  public void setNegotiateSyncPathsCallback(USLibNegotiateSyncPathsCallback pcb) {
    UltraSyncWrapperPINVOKE.UltrasyncLib_setNegotiateSyncPathsCallback(swigCPtr, USLibNegotiateSyncPathsCallback.getCPtr(pcb));
  }

  public void resetNegotiateSyncPathsCallback() {
    UltraSyncWrapperPINVOKE.UltrasyncLib_resetNegotiateSyncPathsCallback(swigCPtr);
  }

  /// <summary>
  /// Methods that take strings check for a pending native exception after the call and throw it
  /// before ret is returned.
  /// </summary>
  public string getRemoteBriefcasePaths(string syncJobName, bool bHub) {
    string ret = UltraSyncWrapperPINVOKE.UltrasyncLib_getRemoteBriefcasePaths(swigCPtr, syncJobName, bHub);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getRemotePath(string path) {
    string ret = UltraSyncWrapperPINVOKE.UltrasyncLib_getRemotePath(swigCPtr, path);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void testConnectionCallback(string remoteComputerName) {
    UltraSyncWrapperPINVOKE.UltrasyncLib_testConnectionCallback(swigCPtr, remoteComputerName);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A pending native exception takes precedence over the boolean result, which is only returned
  /// when nothing is pending.
  /// </summary>
  public bool MakeConnectionToRemote(string remoteComputerName) {
    bool ret = UltraSyncWrapperPINVOKE.UltrasyncLib_MakeConnectionToRemote(swigCPtr, remoteComputerName);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool DisconnectFromRemote() {
    bool ret = UltraSyncWrapperPINVOKE.UltrasyncLib_DisconnectFromRemote(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns a count straight from native code; GetDeviceName's index goes to native code as is,
  /// with no managed range check.
  /// </summary>
  public uint GetSyncDevices() {
    uint ret = UltraSyncWrapperPINVOKE.UltrasyncLib_GetSyncDevices(swigCPtr);
    return ret;
  }

  public string GetDeviceName(uint index) {
    string ret = UltraSyncWrapperPINVOKE.UltrasyncLib_GetDeviceName(swigCPtr, index);
    return ret;
  }

  public bool SetUp(bool bListen) {
    bool ret = UltraSyncWrapperPINVOKE.UltrasyncLib_SetUp(swigCPtr, bListen);
    return ret;
  }

  public bool TearDown() {
    bool ret = UltraSyncWrapperPINVOKE.UltrasyncLib_TearDown(swigCPtr);
    return ret;
  }

  public bool initializeSync(string syncJobName) {
    bool ret = UltraSyncWrapperPINVOKE.UltrasyncLib_initializeSync(swigCPtr, syncJobName);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer becomes null. Otherwise each call builds a new FtTransferInfo around the native
  /// entry, with the ownership argument false.
  /// </summary>
  public FtTransferInfo getTransferListEntry(int type, uint index) {
    IntPtr cPtr = UltraSyncWrapperPINVOKE.UltrasyncLib_getTransferListEntry(swigCPtr, type, index);
    FtTransferInfo ret = (cPtr == IntPtr.Zero) ? null : new FtTransferInfo(cPtr, false);
    return ret;
  }

  /// <summary>
  /// index and resolution are passed as raw integers, and the flags go through unchanged. The
  /// native boolean is returned without a pending-exception check.
  /// </summary>
  public bool resolveConflict(uint index, int resolution, bool bSaveAction, bool bApplyToAll) {
    bool ret = UltraSyncWrapperPINVOKE.UltrasyncLib_resolveConflict(swigCPtr, index, resolution, bSaveAction, bApplyToAll);
    return ret;
  }

  public bool performSync() {
    bool ret = UltraSyncWrapperPINVOKE.UltrasyncLib_performSync(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Each get builds a new CSyncJobListCsv around the current native pointer, so two reads give
  /// distinct wrappers over the same native list. Set stores only the value's pointer, and null
  /// stores a zero pointer.
  /// </summary>
  public CSyncJobListCsv syncJobListHub {
    set {
      UltraSyncWrapperPINVOKE.UltrasyncLib_syncJobListHub_set(swigCPtr, CSyncJobListCsv.getCPtr(value));
    } 
    get {
      IntPtr cPtr = UltraSyncWrapperPINVOKE.UltrasyncLib_syncJobListHub_get(swigCPtr);
      CSyncJobListCsv ret = (cPtr == IntPtr.Zero) ? null : new CSyncJobListCsv(cPtr, false);
      return ret;
    } 
  }

  public CSyncJobListCsv syncJobListSpoke {
    set {
      UltraSyncWrapperPINVOKE.UltrasyncLib_syncJobListSpoke_set(swigCPtr, CSyncJobListCsv.getCPtr(value));
    } 
    get {
      IntPtr cPtr = UltraSyncWrapperPINVOKE.UltrasyncLib_syncJobListSpoke_get(swigCPtr);
      CSyncJobListCsv ret = (cPtr == IntPtr.Zero) ? null : new CSyncJobListCsv(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern as the job lists: get wraps with ownership false, and set passes
  /// CConfig.getCPtr(value).
  /// </summary>
  public CConfig m_pConfig {
    set {
      UltraSyncWrapperPINVOKE.UltrasyncLib_m_pConfig_set(swigCPtr, CConfig.getCPtr(value));
    } 
    get {
      IntPtr cPtr = UltraSyncWrapperPINVOKE.UltrasyncLib_m_pConfig_get(swigCPtr);
      CConfig ret = (cPtr == IntPtr.Zero) ? null : new CConfig(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// The pointer is wrapped before the pending-exception check, so when a native error is pending
  /// the new wrapper is simply discarded and the exception is thrown.
  /// </summary>
  public CSyncJob getSyncJob(string syncJobName, bool bHub) {
    IntPtr cPtr = UltraSyncWrapperPINVOKE.UltrasyncLib_getSyncJob(swigCPtr, syncJobName, bHub);
    CSyncJob ret = (cPtr == IntPtr.Zero) ? null : new CSyncJob(cPtr, false);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public CSyncJob createSyncJob(string syncJobName, bool bHub) {
    IntPtr cPtr = UltraSyncWrapperPINVOKE.UltrasyncLib_createSyncJob(swigCPtr, syncJobName, bHub);
    CSyncJob ret = (cPtr == IntPtr.Zero) ? null : new CSyncJob(cPtr, false);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool writeSyncJob(string syncJobName, bool bHub) {
    bool ret = UltraSyncWrapperPINVOKE.UltrasyncLib_writeSyncJob(swigCPtr, syncJobName, bHub);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool deleteSyncJob(string syncJobName, bool bHub) {
    bool ret = UltraSyncWrapperPINVOKE.UltrasyncLib_deleteSyncJob(swigCPtr, syncJobName, bHub);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same wrap-then-check order as getSyncJob, and createBriefcase below repeats it.
  /// </summary>
  public CBriefcase getBriefcase(string briefcaseName, bool bHub) {
    IntPtr cPtr = UltraSyncWrapperPINVOKE.UltrasyncLib_getBriefcase(swigCPtr, briefcaseName, bHub);
    CBriefcase ret = (cPtr == IntPtr.Zero) ? null : new CBriefcase(cPtr, false);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public CBriefcase createBriefcase(string briefcaseName, bool bHub) {
    IntPtr cPtr = UltraSyncWrapperPINVOKE.UltrasyncLib_createBriefcase(swigCPtr, briefcaseName, bHub);
    CBriefcase ret = (cPtr == IntPtr.Zero) ? null : new CBriefcase(cPtr, false);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool writeBriefcase(string briefcaseName, bool bHub) {
    bool ret = UltraSyncWrapperPINVOKE.UltrasyncLib_writeBriefcase(swigCPtr, briefcaseName, bHub);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool deleteBriefcase(string briefcaseName, bool bHub) {
    bool ret = UltraSyncWrapperPINVOKE.UltrasyncLib_deleteBriefcase(swigCPtr, briefcaseName, bHub);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool renameBriefcase(string oldbriefcaseName, string newbriefcaseName, bool bHub) {
    bool ret = UltraSyncWrapperPINVOKE.UltrasyncLib_renameBriefcase(swigCPtr, oldbriefcaseName, newbriefcaseName, bHub);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint getNumberOfBriefcases(bool bHub) {
    uint ret = UltraSyncWrapperPINVOKE.UltrasyncLib_getNumberOfBriefcases(swigCPtr, bHub);
    return ret;
  }

  /// <summary>
  /// index is passed to native code as is, with no managed check against getNumberOfBriefcases.
  /// </summary>
  public string getBriefcaseName(uint index, bool bHub) {
    string ret = UltraSyncWrapperPINVOKE.UltrasyncLib_getBriefcaseName(swigCPtr, index, bHub);
    return ret;
  }

  public string getFileName(uint iFileIndex) {
    string ret = UltraSyncWrapperPINVOKE.UltrasyncLib_getFileName(swigCPtr, iFileIndex);
    return ret;
  }

  public bool setSyncRootFolder(string folderRoot) {
    bool ret = UltraSyncWrapperPINVOKE.UltrasyncLib_setSyncRootFolder(swigCPtr, folderRoot);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both directions check for a pending native exception after the call.
  /// </summary>
  public string fileFilter {
    set {
      UltraSyncWrapperPINVOKE.UltrasyncLib_fileFilter_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.UltrasyncLib_fileFilter_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The enum travels as an int both ways, and a native value not named in ATTR_FILTERS still casts
  /// without error.
  /// </summary>
  public ATTR_FILTERS attributeFilter {
    set {
      UltraSyncWrapperPINVOKE.UltrasyncLib_attributeFilter_set(swigCPtr, (int)value);
    } 
    get {
      ATTR_FILTERS ret = (ATTR_FILTERS)UltraSyncWrapperPINVOKE.UltrasyncLib_attributeFilter_get(swigCPtr);
      return ret;
    } 
  }

  public void setSyncMode(bool automatic) {
    UltraSyncWrapperPINVOKE.UltrasyncLib_setSyncMode(swigCPtr, automatic);
  }

  public bool cancelSync(string syncJobName) {
    bool ret = UltraSyncWrapperPINVOKE.UltrasyncLib_cancelSync(swigCPtr, syncJobName);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null registrationData passes a zero pointer. The native result string is returned only when
  /// no exception is pending.
  /// </summary>
  public string Register(RegistrationData registrationData) {
    string ret = UltraSyncWrapperPINVOKE.UltrasyncLib_Register(swigCPtr, RegistrationData.getCPtr(registrationData));
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Cast straight from the native integer, without validating it.
  /// </summary>
  public RegistrationResult GetRegistrationResult() {
    RegistrationResult ret = (RegistrationResult)UltraSyncWrapperPINVOKE.UltrasyncLib_GetRegistrationResult(swigCPtr);
    return ret;
  }

  public string getDownloadUrl() {
    string ret = UltraSyncWrapperPINVOKE.UltrasyncLib_getDownloadUrl(swigCPtr);
    return ret;
  }

  public bool addStandardUser(string UserName, string Password) {
    bool ret = UltraSyncWrapperPINVOKE.UltrasyncLib_addStandardUser(swigCPtr, UserName, Password);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both strings are passed to native code, and a pending native exception is thrown before the
  /// boolean is returned.
  /// </summary>
  public bool isValidStandardUser(string UserName, string Password) {
    bool ret = UltraSyncWrapperPINVOKE.UltrasyncLib_isValidStandardUser(swigCPtr, UserName, Password);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string sendMessageToSpoke(string msg) {
    string ret = UltraSyncWrapperPINVOKE.UltrasyncLib_sendMessageToSpoke(swigCPtr, msg);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string sendStatusToSpoke(string status) {
    string ret = UltraSyncWrapperPINVOKE.UltrasyncLib_sendStatusToSpoke(swigCPtr, status);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// These static properties take no instance pointer. Each read fetches the string from native
  /// code again, with no caching here.
  /// </summary>
  public static string strBriefcase {
    get {
      string ret = UltraSyncWrapperPINVOKE.UltrasyncLib_strBriefcase_get();
      return ret;
    } 
  }

  public static string strBriefcaseC {
    get {
      string ret = UltraSyncWrapperPINVOKE.UltrasyncLib_strBriefcaseC_get();
      return ret;
    } 
  }

  public static string strGetBriefcase {
    get {
      string ret = UltraSyncWrapperPINVOKE.UltrasyncLib_strGetBriefcase_get();
      return ret;
    } 
  }

  public static string strStatus {
    get {
      string ret = UltraSyncWrapperPINVOKE.UltrasyncLib_strStatus_get();
      return ret;
    } 
  }

  public static string strMessage {
    get {
      string ret = UltraSyncWrapperPINVOKE.UltrasyncLib_strMessage_get();
      return ret;
    } 
  }

  public static string strGetTempFile {
    get {
      string ret = UltraSyncWrapperPINVOKE.UltrasyncLib_strGetTempFile_get();
      return ret;
    } 
  }

  public int getThreadConnectionId() {
    int ret = UltraSyncWrapperPINVOKE.UltrasyncLib_getThreadConnectionId(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns the native integer result as is.
  /// </summary>
  public int setThreadConnectionId(int connectionId) {
    int ret = UltraSyncWrapperPINVOKE.UltrasyncLib_setThreadConnectionId(swigCPtr, connectionId);
    return ret;
  }

  /// <summary>
  /// status is cast to int for the call, and the native integer result is cast back to
  /// UltrasyncLibStatus.
  /// </summary>
  public UltrasyncLibStatus FtStatusToUltrasyncLibStatus(FtStatus status) {
    UltrasyncLibStatus ret = (UltrasyncLibStatus)UltraSyncWrapperPINVOKE.UltrasyncLib_FtStatusToUltrasyncLibStatus(swigCPtr, (int)status);
    return ret;
  }

  /// <summary>
  /// Private, and called only from the public constructor, after the native object exists.
  /// </summary>
  private void SwigDirectorConnect() {
    UltraSyncWrapperPINVOKE.UltrasyncLib_director_connect(swigCPtr);
  }
}

/// <summary>
/// Has no members beyond an empty constructor; the native entry points used above are reached
/// through UltraSyncWrapperPINVOKE.
/// </summary>
public class UltraSyncWrapper {
  public UltraSyncWrapper() {
  }
}
