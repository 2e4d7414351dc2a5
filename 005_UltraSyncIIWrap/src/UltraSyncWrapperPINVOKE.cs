using System;
using System.Runtime.InteropServices;

/// <summary>
/// Raw entry points into NetApiWrap.dll. Where an instance is involved, jarg1 is its native
/// pointer. Each EntryPoint must match an exported name exactly, and a mismatch fails with
/// EntryPointNotFoundException on the first call rather than at load.
/// </summary>
class UltraSyncWrapperPINVOKE {
  /// <summary>
  /// One process-wide slot for an exception raised during a native call. Constructing an instance
  /// records its inner exception here, and the wrappers check Pending after native calls and
  /// rethrow it.
  /// </summary>
  public class SWIGPendingException : Exception {
    /// <summary>
    /// Static, so all threads share one slot; every access goes through exceptionLock.
    /// </summary>
    private static Exception pendingException = null;
    private static object exceptionLock = new object();

    /// <summary>
    /// Returns null when nothing is pending. Otherwise it clears the slot, so the same exception is
    /// thrown at most once.
    /// </summary>
    public new static Exception Retrieve() {
      Exception e = null;
      lock(exceptionLock) {
        if (pendingException != null) {
          e = pendingException;
          pendingException = null;
        }
      }
      return e;
    }

    /// <summary>
    /// The stored exception is e, not this object. A second exception arriving before the first is
    /// retrieved would be lost, so that case throws instead of overwriting.
    /// </summary>
    public SWIGPendingException(string message, Exception e) : base(message, e) {
      lock(exceptionLock) {
        if (pendingException != null)
          throw new ApplicationException("FATAL: An earlier pending exception from unmanaged code was missed and thrown inappropriately at some point in the future");
        pendingException = e;
      }
    }

    /// <summary>
    /// Read under the lock, but the answer can change as soon as it returns if another thread
    /// records or retrieves an exception.
    /// </summary>
    public static bool Pending {
      get {
        bool pending = false;
        lock(exceptionLock) { 
          pending = (pendingException != null);
        }
        return pending;
      } 
    }
  }

  /// <summary>
  /// Lets native code obtain managed strings by calling back into CreateString.
  /// </summary>
  public class SWIGStringHelper {

    public delegate string SWIGStringDelegate(string message);
    /// <summary>
    /// Kept in a static field so the delegate stays reachable while native code holds its function
    /// pointer. A collected delegate would leave native code calling freed memory.
    /// </summary>
    static SWIGStringDelegate stringDelegate = new SWIGStringDelegate(CreateString);

    [DllImport("NetApiWrap.dll", EntryPoint="SWIGRegisterStringCallback_BigUltraSync")]
    public static extern void SWIGRegisterStringCallback_BigUltraSync(SWIGStringDelegate stringDelegate);

    /// <summary>
    /// The marshaller has already turned the native characters into a managed string when this
    /// runs, so returning the argument is enough.
    /// </summary>
    static string CreateString(string cString) {
      return cString;
    }

    /// <summary>
    /// Runs once per AppDomain and registers the callback before the helper is first used.
    /// </summary>
    static SWIGStringHelper() {
      SWIGRegisterStringCallback_BigUltraSync(stringDelegate);
    }
  }

  /// <summary>
  /// Creating an instance forces the static constructor above to run, which registers the string
  /// callback when this class's static fields are initialised.
  /// </summary>
  static SWIGStringHelper swigStringHelper = new SWIGStringHelper();
  /// <summary>
  /// Call at most once per pointer, and only for pointers a wrapper owns.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_delete_UltrasyncLib")]
  public static extern void delete_UltrasyncLib(HandleRef jarg1);

  /// <summary>
  /// The caller owns the returned object and must delete it with delete_UltrasyncLib.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_new_UltrasyncLib")]
  public static extern IntPtr new_UltrasyncLib();

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_setDebugFlags")]
  public static extern void UltrasyncLib_setDebugFlags();

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_GetErrorStatus")]
  public static extern int UltrasyncLib_GetErrorStatus(HandleRef jarg1);

  /// <summary>
  /// bool parameters and results marshal by default as 4-byte Win32 BOOL values, so the native side
  /// must use that width.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_Initialize")]
  public static extern bool UltrasyncLib_Initialize(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_setProgressCallback")]
  public static extern void UltrasyncLib_setProgressCallback(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_resetProgressCallback")]
  public static extern void UltrasyncLib_resetProgressCallback(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_setAuthenticationPromptCallback")]
  public static extern void UltrasyncLib_setAuthenticationPromptCallback(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_resetAuthenticationPromptCallback")]
  public static extern void UltrasyncLib_resetAuthenticationPromptCallback(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_setAuthenticationCheckCallback")]
  public static extern void UltrasyncLib_setAuthenticationCheckCallback(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_resetAuthenticationCheckCallback")]
  public static extern void UltrasyncLib_resetAuthenticationCheckCallback(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_setConnectionCallback")]
  public static extern void UltrasyncLib_setConnectionCallback(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_resetConnectionCallback")]
  public static extern void UltrasyncLib_resetConnectionCallback(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_setNegotiateSyncPathsCallback")]
  public static extern void UltrasyncLib_setNegotiateSyncPathsCallback(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_resetNegotiateSyncPathsCallback")]
  public static extern void UltrasyncLib_resetNegotiateSyncPathsCallback(HandleRef jarg1);

  /// <summary>
  /// For string returns, the marshaller copies the native buffer and frees it with CoTaskMemFree,
  /// so native code must allocate returned strings that way. String arguments go out as ANSI by
  /// default.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getRemoteBriefcasePaths")]
  public static extern string UltrasyncLib_getRemoteBriefcasePaths(HandleRef jarg1, string jarg2, bool jarg3);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getRemotePath")]
  public static extern string UltrasyncLib_getRemotePath(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_testConnectionCallback")]
  public static extern void UltrasyncLib_testConnectionCallback(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_MakeConnectionToRemote")]
  public static extern bool UltrasyncLib_MakeConnectionToRemote(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_DisconnectFromRemote")]
  public static extern bool UltrasyncLib_DisconnectFromRemote(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_GetSyncDevices")]
  public static extern uint UltrasyncLib_GetSyncDevices(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_GetDeviceName")]
  public static extern string UltrasyncLib_GetDeviceName(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_SetUp")]
  public static extern bool UltrasyncLib_SetUp(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_TearDown")]
  public static extern bool UltrasyncLib_TearDown(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_initializeSync")]
  public static extern bool UltrasyncLib_initializeSync(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Returns a borrowed pointer; the managed wrapper built from it never deletes it.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getTransferListEntry")]
  public static extern IntPtr UltrasyncLib_getTransferListEntry(HandleRef jarg1, int jarg2, uint jarg3);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_resolveConflict")]
  public static extern bool UltrasyncLib_resolveConflict(HandleRef jarg1, uint jarg2, int jarg3, bool jarg4, bool jarg5);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_performSync")]
  public static extern bool UltrasyncLib_performSync(HandleRef jarg1);

  /// <summary>
  /// jarg2 is a zero pointer when the managed value is null.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_syncJobListHub_set")]
  public static extern void UltrasyncLib_syncJobListHub_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_syncJobListHub_get")]
  public static extern IntPtr UltrasyncLib_syncJobListHub_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_syncJobListSpoke_set")]
  public static extern void UltrasyncLib_syncJobListSpoke_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_syncJobListSpoke_get")]
  public static extern IntPtr UltrasyncLib_syncJobListSpoke_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_m_pConfig_set")]
  public static extern void UltrasyncLib_m_pConfig_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_m_pConfig_get")]
  public static extern IntPtr UltrasyncLib_m_pConfig_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getSyncJob")]
  public static extern IntPtr UltrasyncLib_getSyncJob(HandleRef jarg1, string jarg2, bool jarg3);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_createSyncJob")]
  public static extern IntPtr UltrasyncLib_createSyncJob(HandleRef jarg1, string jarg2, bool jarg3);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_writeSyncJob")]
  public static extern bool UltrasyncLib_writeSyncJob(HandleRef jarg1, string jarg2, bool jarg3);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_deleteSyncJob")]
  public static extern bool UltrasyncLib_deleteSyncJob(HandleRef jarg1, string jarg2, bool jarg3);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getBriefcase")]
  public static extern IntPtr UltrasyncLib_getBriefcase(HandleRef jarg1, string jarg2, bool jarg3);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_createBriefcase")]
  public static extern IntPtr UltrasyncLib_createBriefcase(HandleRef jarg1, string jarg2, bool jarg3);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_writeBriefcase")]
  public static extern bool UltrasyncLib_writeBriefcase(HandleRef jarg1, string jarg2, bool jarg3);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_deleteBriefcase")]
  public static extern bool UltrasyncLib_deleteBriefcase(HandleRef jarg1, string jarg2, bool jarg3);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_renameBriefcase")]
  public static extern bool UltrasyncLib_renameBriefcase(HandleRef jarg1, string jarg2, string jarg3, bool jarg4);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getNumberOfBriefcases")]
  public static extern uint UltrasyncLib_getNumberOfBriefcases(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getBriefcaseName")]
  public static extern string UltrasyncLib_getBriefcaseName(HandleRef jarg1, uint jarg2, bool jarg3);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getFileName")]
  public static extern string UltrasyncLib_getFileName(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_setSyncRootFolder")]
  public static extern bool UltrasyncLib_setSyncRootFolder(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_fileFilter_set")]
  public static extern void UltrasyncLib_fileFilter_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_fileFilter_get")]
  public static extern string UltrasyncLib_fileFilter_get(HandleRef jarg1);

  /// <summary>
  /// Enum values travel as int in both directions.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_attributeFilter_set")]
  public static extern void UltrasyncLib_attributeFilter_set(HandleRef jarg1, int jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_attributeFilter_get")]
  public static extern int UltrasyncLib_attributeFilter_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_setSyncMode")]
  public static extern void UltrasyncLib_setSyncMode(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_cancelSync")]
  public static extern bool UltrasyncLib_cancelSync(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_Register")]
  public static extern string UltrasyncLib_Register(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_GetRegistrationResult")]
  public static extern int UltrasyncLib_GetRegistrationResult(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getDownloadUrl")]
  public static extern string UltrasyncLib_getDownloadUrl(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_addStandardUser")]
  public static extern bool UltrasyncLib_addStandardUser(HandleRef jarg1, string jarg2, string jarg3);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_isValidStandardUser")]
  public static extern bool UltrasyncLib_isValidStandardUser(HandleRef jarg1, string jarg2, string jarg3);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_sendMessageToSpoke")]
  public static extern string UltrasyncLib_sendMessageToSpoke(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_sendStatusToSpoke")]
  public static extern string UltrasyncLib_sendStatusToSpoke(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Static members: no instance pointer is passed.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_strBriefcase_get")]
  public static extern string UltrasyncLib_strBriefcase_get();

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_strBriefcaseC_get")]
  public static extern string UltrasyncLib_strBriefcaseC_get();

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_strGetBriefcase_get")]
  public static extern string UltrasyncLib_strGetBriefcase_get();

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_strStatus_get")]
  public static extern string UltrasyncLib_strStatus_get();

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_strMessage_get")]
  public static extern string UltrasyncLib_strMessage_get();

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_strGetTempFile_get")]
  public static extern string UltrasyncLib_strGetTempFile_get();

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getThreadConnectionId")]
  public static extern int UltrasyncLib_getThreadConnectionId(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_setThreadConnectionId")]
  public static extern int UltrasyncLib_setThreadConnectionId(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Both the argument and the result are enum values carried as int.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_FtStatusToUltrasyncLibStatus")]
  public static extern int UltrasyncLib_FtStatusToUltrasyncLibStatus(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Needs the pointer of an object that is already constructed.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_director_connect")]
  public static extern void UltrasyncLib_director_connect(HandleRef jarg1);

  /// <summary>
  /// Call at most once per owned pointer.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_delete_RegistrationData")]
  public static extern void delete_RegistrationData(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_firstName_set")]
  public static extern void RegistrationData_firstName_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_firstName_get")]
  public static extern string RegistrationData_firstName_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_middleInitial_set")]
  public static extern void RegistrationData_middleInitial_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_middleInitial_get")]
  public static extern string RegistrationData_middleInitial_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_lastName_set")]
  public static extern void RegistrationData_lastName_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_lastName_get")]
  public static extern string RegistrationData_lastName_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_address1_set")]
  public static extern void RegistrationData_address1_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_address1_get")]
  public static extern string RegistrationData_address1_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_address2_set")]
  public static extern void RegistrationData_address2_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_address2_get")]
  public static extern string RegistrationData_address2_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_city_set")]
  public static extern void RegistrationData_city_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_city_get")]
  public static extern string RegistrationData_city_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_state_set")]
  public static extern void RegistrationData_state_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_state_get")]
  public static extern string RegistrationData_state_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_zipcode_set")]
  public static extern void RegistrationData_zipcode_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_zipcode_get")]
  public static extern string RegistrationData_zipcode_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_country_set")]
  public static extern void RegistrationData_country_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_country_get")]
  public static extern string RegistrationData_country_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_phoneNumber_set")]
  public static extern void RegistrationData_phoneNumber_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_phoneNumber_get")]
  public static extern string RegistrationData_phoneNumber_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_emailAddress_set")]
  public static extern void RegistrationData_emailAddress_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_emailAddress_get")]
  public static extern string RegistrationData_emailAddress_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_serialNumber_set")]
  public static extern void RegistrationData_serialNumber_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_serialNumber_get")]
  public static extern string RegistrationData_serialNumber_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_proxyUser_set")]
  public static extern void RegistrationData_proxyUser_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_proxyUser_get")]
  public static extern string RegistrationData_proxyUser_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_proxyPassword_set")]
  public static extern void RegistrationData_proxyPassword_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_proxyPassword_get")]
  public static extern string RegistrationData_proxyPassword_get(HandleRef jarg1);

  /// <summary>
  /// The caller owns the returned object and must delete it with delete_RegistrationData.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_new_RegistrationData")]
  public static extern IntPtr new_RegistrationData();
}
