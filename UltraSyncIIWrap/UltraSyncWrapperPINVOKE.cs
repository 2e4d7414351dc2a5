/*
 * Declares the managed entry points into NetApiWrap.dll, one static extern method per exported
 * function, covering a library object and the registration, briefcase, configuration, schedule,
 * sync-job, transfer, file-attribute and callback objects it works with. A native object is passed
 * in as a HandleRef argument and comes back from a new_ export or a getter as a bare IntPtr, and
 * each new_ export here has a matching delete_ export. Two nested helpers hold state shared by
 * every caller in the process: a locked slot for one exception raised while native code runs, and
 * a string callback that native code uses to produce managed strings. That callback is registered
 * during this class's static initialization, so it is in place before the first entry point here
 * is called.
 */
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
    /// <summary>
    /// Locking on a private object rather than on the type means no outside code can take this lock
    /// and stall the hand-off of pending exceptions.
    /// </summary>
    private static object exceptionLock = new object();

    /// <summary>
    /// Returns null when nothing is pending. Otherwise it clears the slot, so the same exception is
    /// thrown at most once.
    /// </summary>
    public new static Exception Retrieve() {
      // e stays null unless the slot held something, so an empty slot makes Retrieve return null
      // without throwing.
      Exception e = null;
      // Reading and clearing happen under one lock, so two threads racing on Retrieve cannot both
      // receive the same exception.
      lock(exceptionLock) {
        if (pendingException != null) {
          e = pendingException;
          // Clearing the slot is what allows the next constructor call to store a new exception
          // instead of throwing the fatal ApplicationException.
          pendingException = null;
        }
      }
      // The return happens after the lock is released, so by the time the caller rethrows e
      // another thread may already have recorded a new exception.
      return e;
    }

    /// <summary>
    /// The stored exception is e, not this object. A second exception arriving before the first is
    /// retrieved would be lost, so that case throws instead of overwriting.
    /// </summary>
    public SWIGPendingException(string message, Exception e) : base(message, e) {
      // The check and the store share one lock, so two native failures on different threads cannot
      // both see an empty slot and then overwrite each other.
      lock(exceptionLock) {
        // Throwing from the constructor means the new object is never created and the slot keeps
        // the earlier exception, so the code that was building the pending exception gets this
        // ApplicationException instead.
        if (pendingException != null)
          throw new ApplicationException("FATAL: An earlier pending exception from unmanaged code was missed and thrown inappropriately at some point in the future");
        // Retrieve later returns e itself, with its own type and stack trace, not this wrapper
        // object; the message passed in survives only on the wrapper.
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
        // Only a null comparison happens under the lock and nothing is cleared, so reading Pending
        // and then calling Retrieve are two separate steps that another thread can come between.
        lock(exceptionLock) { 
          pending = (pendingException != null);
        }
        // The local copy is returned after the lock is released; the lock only guarantees the read
        // itself is consistent.
        return pending;
      } 
    }
  }

  /// <summary>
  /// Lets native code obtain managed strings by calling back into CreateString.
  /// </summary>
  public class SWIGStringHelper {

    /// <summary>
    /// With default marshalling, a native string passed to a delegate of this type arrives as an
    /// ANSI string. The returned managed string goes back in a native buffer allocated with
    /// CoTaskMemAlloc, and the native caller becomes its owner.
    /// </summary>
    public delegate string SWIGStringDelegate(string message);
    /// <summary>
    /// Kept in a static field so the delegate stays reachable while native code holds its function
    /// pointer. A collected delegate would leave native code calling freed memory.
    /// </summary>
    static SWIGStringDelegate stringDelegate = new SWIGStringDelegate(CreateString);

    /// <summary>
    /// Passing a delegate makes the marshaller produce a native function pointer for it; that
    /// pointer is valid only while stringDelegate remains reachable.
    /// </summary>
    [DllImport("NetApiWrap.dll", EntryPoint="SWIGRegisterStringCallback_BigUltraSync")]
    public static extern void SWIGRegisterStringCallback_BigUltraSync(SWIGStringDelegate stringDelegate);

    /// <summary>
    /// The marshaller has already turned the native characters into a managed string when this
    /// runs, so returning the argument is enough.
    /// </summary>
    static string CreateString(string cString) {
      // A null native pointer arrives here as null and is returned as null, so native code gets no
      // string rather than an empty one.
      return cString;
    }

    /// <summary>
    /// Runs once per AppDomain and registers the callback before the helper is first used.
    /// </summary>
    static SWIGStringHelper() {
      // If the DLL or this export cannot be found, the exception escapes the type initializer.
      // After that, every later use of SWIGStringHelper, and of the outer class whose field
      // creates it, fails with TypeInitializationException.
      SWIGRegisterStringCallback_BigUltraSync(stringDelegate);
    }
  }

  /// <summary>
  /// Creating an instance forces the static constructor above to run, which registers the string
  /// callback when this class's static fields are initialised.
  /// </summary>
  static SWIGStringHelper swigStringHelper = new SWIGStringHelper();

  /// <summary>
  /// An explicit static constructor keeps the class from being marked beforefieldinit, so the field
  /// above is initialised, and the string callback registered, before the first native call.
  /// </summary>
  static UltraSyncWrapperPINVOKE() {
  }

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

  /// <summary>
  /// Takes no instance pointer, so it can be called without first creating an UltrasyncLib through
  /// new_UltrasyncLib.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_setDebugFlags")]
  public static extern void UltrasyncLib_setDebugFlags();

  /// <summary>
  /// The status comes back as a raw 32-bit int and is not mapped to any managed enum here, so
  /// callers interpret the value themselves.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_GetErrorStatus")]
  public static extern int UltrasyncLib_GetErrorStatus(HandleRef jarg1);

  /// <summary>
  /// bool parameters and results marshal by default as 4-byte Win32 BOOL values, so the native side
  /// must use that width.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_Initialize")]
  public static extern bool UltrasyncLib_Initialize(HandleRef jarg1, bool jarg2);

  /// <summary>
  /// jarg2 carries the callback object's native pointer. HandleRef keeps both managed owners
  /// reachable only until this call returns, not for as long as the callback stays installed on the
  /// native side.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_setProgressCallback")]
  public static extern void UltrasyncLib_setProgressCallback(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Takes only the library pointer, so clearing the progress callback does not need a reference to
  /// the object that was installed.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_resetProgressCallback")]
  public static extern void UltrasyncLib_resetProgressCallback(HandleRef jarg1);

  /// <summary>
  /// Same shape as setProgressCallback: the library pointer first, then the callback object's
  /// pointer, both as HandleRef.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_setAuthenticationPromptCallback")]
  public static extern void UltrasyncLib_setAuthenticationPromptCallback(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_resetAuthenticationPromptCallback")]
  public static extern void UltrasyncLib_resetAuthenticationPromptCallback(HandleRef jarg1);

  /// <summary>
  /// Installing and clearing this callback go through two separate exports; resolving one by name
  /// says nothing about whether the other exists, because each is looked up on its first call.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_setAuthenticationCheckCallback")]
  public static extern void UltrasyncLib_setAuthenticationCheckCallback(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_resetAuthenticationCheckCallback")]
  public static extern void UltrasyncLib_resetAuthenticationCheckCallback(HandleRef jarg1);

  /// <summary>
  /// The connection callback follows the same set and reset pairing as the other callbacks, with
  /// the callback object's pointer as the second argument.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_setConnectionCallback")]
  public static extern void UltrasyncLib_setConnectionCallback(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_resetConnectionCallback")]
  public static extern void UltrasyncLib_resetConnectionCallback(HandleRef jarg1);

  /// <summary>
  /// The pairing is the same as for the other callbacks; a reset export takes only jarg1.
  /// </summary>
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

  /// <summary>
  /// A null managed path goes out as a null pointer. The result is a managed copy, so it stays
  /// usable after the native buffer has been freed.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getRemotePath")]
  public static extern string UltrasyncLib_getRemotePath(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Returns nothing, so any result of the test can only reach managed code through the connection
  /// callback object or through later getters.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_testConnectionCallback")]
  public static extern void UltrasyncLib_testConnectionCallback(HandleRef jarg1, string jarg2);

  /// <summary>
  /// The string argument is converted to ANSI for the duration of the call only; native code that
  /// keeps the pointer after returning would hold a freed buffer.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_MakeConnectionToRemote")]
  public static extern bool UltrasyncLib_MakeConnectionToRemote(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_DisconnectFromRemote")]
  public static extern bool UltrasyncLib_DisconnectFromRemote(HandleRef jarg1);

  /// <summary>
  /// The device count is an unsigned 32-bit value; casting it to int for a loop changes its meaning
  /// only above int.MaxValue.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_GetSyncDevices")]
  public static extern uint UltrasyncLib_GetSyncDevices(HandleRef jarg1);

  /// <summary>
  /// The index is unsigned, so a negative int from managed code must be cast explicitly, and a cast
  /// of -1 becomes 4294967295 rather than failing.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_GetDeviceName")]
  public static extern string UltrasyncLib_GetDeviceName(HandleRef jarg1, uint jarg2);

  /// <summary>
  /// jarg2 is marshalled as a 4-byte BOOL like the bool result, so the native parameter must be
  /// declared with the same width.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_SetUp")]
  public static extern bool UltrasyncLib_SetUp(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_TearDown")]
  public static extern bool UltrasyncLib_TearDown(HandleRef jarg1);

  /// <summary>
  /// The job name travels as ANSI; characters outside the current code page can be altered before
  /// native code sees them.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_initializeSync")]
  public static extern bool UltrasyncLib_initializeSync(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Returns a borrowed pointer; the managed wrapper built from it never deletes it.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getTransferListEntry")]
  public static extern IntPtr UltrasyncLib_getTransferListEntry(HandleRef jarg1, int jarg2, uint jarg3);

  /// <summary>
  /// The marshaller only checks types, so argument order must match the native signature exactly:
  /// uint, int, then two BOOLs. Swapping the two bools would still compile and run but exchange
  /// their meanings.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_resolveConflict")]
  public static extern bool UltrasyncLib_resolveConflict(HandleRef jarg1, uint jarg2, int jarg3, bool jarg4, bool jarg5);

  /// <summary>
  /// Returns a BOOL result after the native call finishes; how long the call blocks is decided on
  /// the native side.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_performSync")]
  public static extern bool UltrasyncLib_performSync(HandleRef jarg1);

  /// <summary>
  /// jarg2 is a zero pointer when the managed value is null.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_syncJobListHub_set")]
  public static extern void UltrasyncLib_syncJobListHub_set(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Returns a bare IntPtr with no managed owner; the code that wraps it decides whether the
  /// wrapper may ever delete the object.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_syncJobListHub_get")]
  public static extern IntPtr UltrasyncLib_syncJobListHub_get(HandleRef jarg1);

  /// <summary>
  /// Same contract as syncJobListHub_set: the second argument is another object's native pointer,
  /// or zero for null.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_syncJobListSpoke_set")]
  public static extern void UltrasyncLib_syncJobListSpoke_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_syncJobListSpoke_get")]
  public static extern IntPtr UltrasyncLib_syncJobListSpoke_get(HandleRef jarg1);

  /// <summary>
  /// The config member is set by pointer, so the native object receives an address rather than a
  /// copy of the managed wrapper's state.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_m_pConfig_set")]
  public static extern void UltrasyncLib_m_pConfig_set(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Like the other pointer getters, the IntPtr carries no ownership information of its own.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_m_pConfig_get")]
  public static extern IntPtr UltrasyncLib_m_pConfig_get(HandleRef jarg1);

  /// <summary>
  /// The string names the job and the bool is an extra flag; the result is an IntPtr, which is zero
  /// when native code returns a null pointer.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getSyncJob")]
  public static extern IntPtr UltrasyncLib_getSyncJob(HandleRef jarg1, string jarg2, bool jarg3);

  /// <summary>
  /// Same parameter list as getSyncJob, but a separate export, so the two must not be confused when
  /// wrapping the returned pointer.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_createSyncJob")]
  public static extern IntPtr UltrasyncLib_createSyncJob(HandleRef jarg1, string jarg2, bool jarg3);

  /// <summary>
  /// Returns success as a 4-byte BOOL; the job is identified by name rather than by pointer.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_writeSyncJob")]
  public static extern bool UltrasyncLib_writeSyncJob(HandleRef jarg1, string jarg2, bool jarg3);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_deleteSyncJob")]
  public static extern bool UltrasyncLib_deleteSyncJob(HandleRef jarg1, string jarg2, bool jarg3);

  /// <summary>
  /// Briefcases are looked up by name and a bool flag, in the same pattern as the sync-job exports
  /// above.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getBriefcase")]
  public static extern IntPtr UltrasyncLib_getBriefcase(HandleRef jarg1, string jarg2, bool jarg3);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_createBriefcase")]
  public static extern IntPtr UltrasyncLib_createBriefcase(HandleRef jarg1, string jarg2, bool jarg3);

  /// <summary>
  /// Write and delete take the same arguments as getBriefcase but return BOOL instead of a pointer.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_writeBriefcase")]
  public static extern bool UltrasyncLib_writeBriefcase(HandleRef jarg1, string jarg2, bool jarg3);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_deleteBriefcase")]
  public static extern bool UltrasyncLib_deleteBriefcase(HandleRef jarg1, string jarg2, bool jarg3);

  /// <summary>
  /// Two ANSI strings followed by a bool; argument order must match the native function, since two
  /// strings swapped would still marshal without error.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_renameBriefcase")]
  public static extern bool UltrasyncLib_renameBriefcase(HandleRef jarg1, string jarg2, string jarg3, bool jarg4);

  /// <summary>
  /// The count comes back as uint, and jarg2 is the same kind of bool flag the briefcase lookups
  /// take.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getNumberOfBriefcases")]
  public static extern uint UltrasyncLib_getNumberOfBriefcases(HandleRef jarg1, bool jarg2);

  /// <summary>
  /// Takes an unsigned index and the same bool flag; a null result comes back as a null managed
  /// string.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getBriefcaseName")]
  public static extern string UltrasyncLib_getBriefcaseName(HandleRef jarg1, uint jarg2, bool jarg3);

  /// <summary>
  /// The index is unsigned, so no negative value can reach native code without an explicit cast.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getFileName")]
  public static extern string UltrasyncLib_getFileName(HandleRef jarg1, uint jarg2);

  /// <summary>
  /// Returns BOOL; the folder path is converted to ANSI, so characters outside the current code
  /// page can be altered before native code receives it.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_setSyncRootFolder")]
  public static extern bool UltrasyncLib_setSyncRootFolder(HandleRef jarg1, string jarg2);

  /// <summary>
  /// The setter sends an ANSI copy, and the getter below returns a fresh managed string, so a value
  /// read back can differ from the one set if it held characters the code page cannot represent.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_fileFilter_set")]
  public static extern void UltrasyncLib_fileFilter_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_fileFilter_get")]
  public static extern string UltrasyncLib_fileFilter_get(HandleRef jarg1);

  /// <summary>
  /// Enum values travel as int in both directions.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_attributeFilter_set")]
  public static extern void UltrasyncLib_attributeFilter_set(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Returns the enum as its int value; casting it back to the managed enum accepts any int,
  /// including ones that name no member.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_attributeFilter_get")]
  public static extern int UltrasyncLib_attributeFilter_get(HandleRef jarg1);

  /// <summary>
  /// A single bool argument marshalled as a 4-byte BOOL; no result is returned.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_setSyncMode")]
  public static extern void UltrasyncLib_setSyncMode(HandleRef jarg1, bool jarg2);

  /// <summary>
  /// The sync to cancel is named by string; the BOOL result is the native outcome.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_cancelSync")]
  public static extern bool UltrasyncLib_cancelSync(HandleRef jarg1, string jarg2);

  /// <summary>
  /// jarg2 carries another native object's pointer; the string result is copied into managed memory
  /// before this method returns.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_Register")]
  public static extern string UltrasyncLib_Register(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Returns a raw int status with no managed mapping, like GetErrorStatus.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_GetRegistrationResult")]
  public static extern int UltrasyncLib_GetRegistrationResult(HandleRef jarg1);

  /// <summary>
  /// Reading the URL allocates a new managed string on each call, because string returns are always
  /// copied.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getDownloadUrl")]
  public static extern string UltrasyncLib_getDownloadUrl(HandleRef jarg1);

  /// <summary>
  /// Two ANSI strings go out; the native side sees them only for the duration of the call.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_addStandardUser")]
  public static extern bool UltrasyncLib_addStandardUser(HandleRef jarg1, string jarg2, string jarg3);

  /// <summary>
  /// Same two-string argument shape as addStandardUser, with a BOOL result.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_isValidStandardUser")]
  public static extern bool UltrasyncLib_isValidStandardUser(HandleRef jarg1, string jarg2, string jarg3);

  /// <summary>
  /// Sends a string and receives a string; both directions go through the default string
  /// marshalling for this declaration.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_sendMessageToSpoke")]
  public static extern string UltrasyncLib_sendMessageToSpoke(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Same shape as sendMessageToSpoke, but bound to a different export.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_sendStatusToSpoke")]
  public static extern string UltrasyncLib_sendStatusToSpoke(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Static members: no instance pointer is passed.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_strBriefcase_get")]
  public static extern string UltrasyncLib_strBriefcase_get();

  /// <summary>
  /// Each call returns a new managed copy, so comparing results with == works but reference
  /// equality between two calls does not.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_strBriefcaseC_get")]
  public static extern string UltrasyncLib_strBriefcaseC_get();

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_strGetBriefcase_get")]
  public static extern string UltrasyncLib_strGetBriefcase_get();

  /// <summary>
  /// Like the other static string getters, this one needs no UltrasyncLib instance.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_strStatus_get")]
  public static extern string UltrasyncLib_strStatus_get();

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_strMessage_get")]
  public static extern string UltrasyncLib_strMessage_get();

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_strGetTempFile_get")]
  public static extern string UltrasyncLib_strGetTempFile_get();

  /// <summary>
  /// Returns an int; the id is read through the instance pointer, not through thread-local managed
  /// state.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_UltrasyncLib_getThreadConnectionId")]
  public static extern int UltrasyncLib_getThreadConnectionId(HandleRef jarg1);

  /// <summary>
  /// Unlike most setters here, this one returns an int, so the native function must also return a
  /// 32-bit value.
  /// </summary>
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

  /// <summary>
  /// RegistrationData fields are strings with paired _set and _get exports; a set sends an ANSI
  /// copy and a get returns a fresh managed copy.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_firstName_set")]
  public static extern void RegistrationData_firstName_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_firstName_get")]
  public static extern string RegistrationData_firstName_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_middleInitial_set")]
  public static extern void RegistrationData_middleInitial_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_middleInitial_get")]
  public static extern string RegistrationData_middleInitial_get(HandleRef jarg1);

  /// <summary>
  /// Same pattern as firstName: jarg1 is the RegistrationData pointer and jarg2 the new value.
  /// </summary>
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

  /// <summary>
  /// City, state, zipcode and country follow the same string set and get pairing.
  /// </summary>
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

  /// <summary>
  /// The phone number travels as a string, so no numeric format is enforced in this declaration.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_phoneNumber_set")]
  public static extern void RegistrationData_phoneNumber_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_phoneNumber_get")]
  public static extern string RegistrationData_phoneNumber_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_emailAddress_set")]
  public static extern void RegistrationData_emailAddress_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_emailAddress_get")]
  public static extern string RegistrationData_emailAddress_get(HandleRef jarg1);

  /// <summary>
  /// The serial number is stored and read as a string like the other fields.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_serialNumber_set")]
  public static extern void RegistrationData_serialNumber_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_serialNumber_get")]
  public static extern string RegistrationData_serialNumber_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_proxyUser_set")]
  public static extern void RegistrationData_proxyUser_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_proxyUser_get")]
  public static extern string RegistrationData_proxyUser_get(HandleRef jarg1);

  /// <summary>
  /// The password is passed through the same ANSI string marshalling as every other field, and
  /// reading it back yields a new managed string.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_proxyPassword_set")]
  public static extern void RegistrationData_proxyPassword_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_RegistrationData_proxyPassword_get")]
  public static extern string RegistrationData_proxyPassword_get(HandleRef jarg1);

  /// <summary>
  /// The caller owns the returned object and must delete it with delete_RegistrationData.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_new_RegistrationData")]
  public static extern IntPtr new_RegistrationData();

  /// <summary>
  /// After this call the pointer no longer refers to a live object; passing it again would free the
  /// same memory twice.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_delete_BriefcaseItem")]
  public static extern void delete_BriefcaseItem(HandleRef jarg1);

  /// <summary>
  /// version is an unsigned 32-bit field, set and read as uint.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_BriefcaseItem_version_set")]
  public static extern void BriefcaseItem_version_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_BriefcaseItem_version_get")]
  public static extern uint BriefcaseItem_version_get(HandleRef jarg1);

  /// <summary>
  /// The left and right base paths are separate string fields with their own set and get exports.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_BriefcaseItem_leftBasePath_set")]
  public static extern void BriefcaseItem_leftBasePath_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_BriefcaseItem_leftBasePath_get")]
  public static extern string BriefcaseItem_leftBasePath_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_BriefcaseItem_rightBasePath_set")]
  public static extern void BriefcaseItem_rightBasePath_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_BriefcaseItem_rightBasePath_get")]
  public static extern string BriefcaseItem_rightBasePath_get(HandleRef jarg1);

  /// <summary>
  /// Takes no arguments, so a new BriefcaseItem starts from whatever defaults the native
  /// constructor gives it.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_new_BriefcaseItem")]
  public static extern IntPtr new_BriefcaseItem();

  /// <summary>
  /// Frees the native CBriefcase; the same once-only rule as the other delete_ exports applies.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_delete_CBriefcase")]
  public static extern void delete_CBriefcase(HandleRef jarg1);

  /// <summary>
  /// Read, write and delete act on the object's own state through its pointer and report success as
  /// BOOL.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CBriefcase_ReadBriefcase")]
  public static extern bool CBriefcase_ReadBriefcase(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CBriefcase_WriteBriefcase")]
  public static extern bool CBriefcase_WriteBriefcase(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CBriefcase_DeleteBriefcase")]
  public static extern bool CBriefcase_DeleteBriefcase(HandleRef jarg1);

  /// <summary>
  /// Only the new name is passed; the current name is held by the native object.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CBriefcase_RenameBriefcase")]
  public static extern bool CBriefcase_RenameBriefcase(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Two exports cover one native method with two parameter lists: this one takes an extra int
  /// after the two strings, and __SWIG_1 omits it, because exported names cannot be overloaded.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CBriefcase_AddFolders__SWIG_0")]
  public static extern bool CBriefcase_AddFolders__SWIG_0(HandleRef jarg1, string jarg2, string jarg3, int jarg4);

  /// <summary>
  /// Same as AddFolders__SWIG_0 without the trailing int.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CBriefcase_AddFolders__SWIG_1")]
  public static extern bool CBriefcase_AddFolders__SWIG_1(HandleRef jarg1, string jarg2, string jarg3);

  /// <summary>
  /// As with AddFolders, the __SWIG_0 form takes an extra int and __SWIG_1 does not.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CBriefcase_RemoveFolder__SWIG_0")]
  public static extern bool CBriefcase_RemoveFolder__SWIG_0(HandleRef jarg1, string jarg2, int jarg3);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CBriefcase_RemoveFolder__SWIG_1")]
  public static extern bool CBriefcase_RemoveFolder__SWIG_1(HandleRef jarg1, string jarg2);

  /// <summary>
  /// The folder count is unsigned; pair it with getBriefCaseItem, whose index is also uint.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CBriefcase_getNumberOfFolders")]
  public static extern uint CBriefcase_getNumberOfFolders(HandleRef jarg1);

  /// <summary>
  /// Returns a bare IntPtr, which is zero when native code returns a null pointer.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CBriefcase_getBriefCaseItem")]
  public static extern IntPtr CBriefcase_getBriefCaseItem(HandleRef jarg1, uint jarg2);

  /// <summary>
  /// The name is copied into a managed string, so changing the native name later does not change a
  /// string already read.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CBriefcase_getName")]
  public static extern string CBriefcase_getName(HandleRef jarg1);

  /// <summary>
  /// The CConfig exports below are plain field accessors: a _set writes one native member and a
  /// _get reads it back, with the C# type fixing the width.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_Clogger_WriteThreadWait_set")]
  public static extern void CConfig_m_Clogger_WriteThreadWait_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_Clogger_WriteThreadWait_get")]
  public static extern uint CConfig_m_Clogger_WriteThreadWait_get(HandleRef jarg1);

  /// <summary>
  /// A bool field, so both set and get use the 4-byte BOOL layout.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_Clogger_SimulateOOM_set")]
  public static extern void CConfig_m_Clogger_SimulateOOM_set(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_Clogger_SimulateOOM_get")]
  public static extern bool CConfig_m_Clogger_SimulateOOM_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_Clogger_bTestMode_set")]
  public static extern void CConfig_m_Clogger_bTestMode_set(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_Clogger_bTestMode_get")]
  public static extern bool CConfig_m_Clogger_bTestMode_get(HandleRef jarg1);

  /// <summary>
  /// The format is held natively as a string; nothing here validates it.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_Clogger_TimeDateFormat_set")]
  public static extern void CConfig_m_Clogger_TimeDateFormat_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_Clogger_TimeDateFormat_get")]
  public static extern string CConfig_m_Clogger_TimeDateFormat_get(HandleRef jarg1);

  /// <summary>
  /// The UDP keep-alive and timeout values are unsigned 32-bit fields; the units are defined by the
  /// native code.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_UDP_KeepAliveSendInterval_set")]
  public static extern void CConfig_m_UDP_KeepAliveSendInterval_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_UDP_KeepAliveSendInterval_get")]
  public static extern uint CConfig_m_UDP_KeepAliveSendInterval_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_UDP_KeepAliveRecvInterval_set")]
  public static extern void CConfig_m_UDP_KeepAliveRecvInterval_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_UDP_KeepAliveRecvInterval_get")]
  public static extern uint CConfig_m_UDP_KeepAliveRecvInterval_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_UDP_SendTimeout_set")]
  public static extern void CConfig_m_UDP_SendTimeout_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_UDP_SendTimeout_get")]
  public static extern uint CConfig_m_UDP_SendTimeout_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_UDP_DisconnectTimeout_set")]
  public static extern void CConfig_m_UDP_DisconnectTimeout_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_UDP_DisconnectTimeout_get")]
  public static extern uint CConfig_m_UDP_DisconnectTimeout_get(HandleRef jarg1);

  /// <summary>
  /// The socket values are stored as uint, so anything above int.MaxValue remains valid here.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_UDP_HubSocket_set")]
  public static extern void CConfig_m_UDP_HubSocket_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_UDP_HubSocket_get")]
  public static extern uint CConfig_m_UDP_HubSocket_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_UDP_SpokeSocket_set")]
  public static extern void CConfig_m_UDP_SpokeSocket_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_UDP_SpokeSocket_get")]
  public static extern uint CConfig_m_UDP_SpokeSocket_get(HandleRef jarg1);

  /// <summary>
  /// Each job-list file name has its own set and get pair; the V1 and V2 names are independent
  /// fields.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_CSyncJobListCsv_FileName_set")]
  public static extern void CConfig_m_CSyncJobListCsv_FileName_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_CSyncJobListCsv_FileName_get")]
  public static extern string CConfig_m_CSyncJobListCsv_FileName_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_CSyncJobListV1_FileName_set")]
  public static extern void CConfig_m_CSyncJobListV1_FileName_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_CSyncJobListV1_FileName_get")]
  public static extern string CConfig_m_CSyncJobListV1_FileName_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_CSyncJobListV2_FileName_set")]
  public static extern void CConfig_m_CSyncJobListV2_FileName_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_CSyncJobListV2_FileName_get")]
  public static extern string CConfig_m_CSyncJobListV2_FileName_get(HandleRef jarg1);

  /// <summary>
  /// The job-list, job and briefcase version fields are all uint, separate from the file-name
  /// fields above.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_CSyncJobList_version_set")]
  public static extern void CConfig_m_CSyncJobList_version_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_CSyncJobList_version_get")]
  public static extern uint CConfig_m_CSyncJobList_version_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_CSyncJob_version_set")]
  public static extern void CConfig_m_CSyncJob_version_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_CSyncJob_version_get")]
  public static extern uint CConfig_m_CSyncJob_version_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_CBriefcase_version_set")]
  public static extern void CConfig_m_CBriefcase_version_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_CBriefcase_version_get")]
  public static extern uint CConfig_m_CBriefcase_version_get(HandleRef jarg1);

  /// <summary>
  /// The authentication data file names follow the same string set and get pairing as the job-list
  /// names.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_CAuthenticationDataCsv_FileName_set")]
  public static extern void CConfig_m_CAuthenticationDataCsv_FileName_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_CAuthenticationDataCsv_FileName_get")]
  public static extern string CConfig_m_CAuthenticationDataCsv_FileName_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_CAuthenticationDataV1_FileName_set")]
  public static extern void CConfig_m_CAuthenticationDataV1_FileName_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_CAuthenticationDataV1_FileName_get")]
  public static extern string CConfig_m_CAuthenticationDataV1_FileName_get(HandleRef jarg1);

  /// <summary>
  /// A bool field; setting it changes only the native member's value.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_CAuthenticationData_EncryptData_set")]
  public static extern void CConfig_m_CAuthenticationData_EncryptData_set(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_CAuthenticationData_EncryptData_get")]
  public static extern bool CConfig_m_CAuthenticationData_EncryptData_get(HandleRef jarg1);

  /// <summary>
  /// The retry count is unsigned, so zero is the smallest value that can be set.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_AuthenticationRetryCount_set")]
  public static extern void CConfig_m_AuthenticationRetryCount_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_AuthenticationRetryCount_get")]
  public static extern uint CConfig_m_AuthenticationRetryCount_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_URL_Download_set")]
  public static extern void CConfig_m_URL_Download_set(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Frees the native CConfig; this declaration sits among the field accessors, but its rules are
  /// those of the other delete_ exports.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_delete_CConfig")]
  public static extern void delete_CConfig(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_URL_Download_get")]
  public static extern string CConfig_m_URL_Download_get(HandleRef jarg1);

  /// <summary>
  /// A bool field marshalled as a 4-byte BOOL in both directions.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_bDisableCompression_set")]
  public static extern void CConfig_m_bDisableCompression_set(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_bDisableCompression_get")]
  public static extern bool CConfig_m_bDisableCompression_get(HandleRef jarg1);

  /// <summary>
  /// Returns nothing, so success or failure of the read cannot be seen in this call's result.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_readConfig")]
  public static extern void CConfig_readConfig(HandleRef jarg1);

  /// <summary>
  /// A signed int, so a value with the top bit set reads back as negative on the managed side.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_Clogger_loggingBits_set")]
  public static extern void CConfig_m_Clogger_loggingBits_set(HandleRef jarg1, int jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_Clogger_loggingBits_get")]
  public static extern int CConfig_m_Clogger_loggingBits_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_Clogger_LogFileName_set")]
  public static extern void CConfig_m_Clogger_LogFileName_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_Clogger_LogFileName_get")]
  public static extern string CConfig_m_Clogger_LogFileName_get(HandleRef jarg1);

  /// <summary>
  /// The initial and grow counts are unsigned fields, set and read as uint.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_Clogger_InitialLogObjects_set")]
  public static extern void CConfig_m_Clogger_InitialLogObjects_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_Clogger_InitialLogObjects_get")]
  public static extern uint CConfig_m_Clogger_InitialLogObjects_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_Clogger_GrowLogObjects_set")]
  public static extern void CConfig_m_Clogger_GrowLogObjects_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CConfig_m_Clogger_GrowLogObjects_get")]
  public static extern uint CConfig_m_Clogger_GrowLogObjects_get(HandleRef jarg1);

  /// <summary>
  /// Frees a CRegister created by new_CRegister; calling it twice on one pointer would free the
  /// same memory twice.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_delete_CRegister")]
  public static extern void delete_CRegister(HandleRef jarg1);

  /// <summary>
  /// Takes no arguments; the caller owns the returned object and releases it with delete_CRegister.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_new_CRegister")]
  public static extern IntPtr new_CRegister();

  /// <summary>
  /// jarg2 carries a second object's native pointer, which the native method reads from or writes
  /// to; the BOOL reports the outcome.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CRegister_GetRegistrationInfo")]
  public static extern bool CRegister_GetRegistrationInfo(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CRegister_SetRegistrationInfo")]
  public static extern bool CRegister_SetRegistrationInfo(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CRegister_IsRegistered")]
  public static extern bool CRegister_IsRegistered(HandleRef jarg1);

  /// <summary>
  /// Returns an int status rather than a BOOL, unlike the other CRegister calls.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CRegister_SendRegistration")]
  public static extern int CRegister_SendRegistration(HandleRef jarg1);

  /// <summary>
  /// The serial number comes back as a managed copy of the native string.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CRegister_GetReturnedSerialNumber")]
  public static extern string CRegister_GetReturnedSerialNumber(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_delete_CScheduleJob")]
  public static extern void delete_CScheduleJob(HandleRef jarg1);

  /// <summary>
  /// The only constructor here taking a string: it is converted to ANSI for the call, and the
  /// returned pointer is owned by the caller until delete_CScheduleJob.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_new_CScheduleJob")]
  public static extern IntPtr new_CScheduleJob(string jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CScheduleJob_setScheduleState")]
  public static extern void CScheduleJob_setScheduleState(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CScheduleJob_getScheduleState")]
  public static extern bool CScheduleJob_getScheduleState(HandleRef jarg1);

  /// <summary>
  /// Schedule type and days-to-run travel as int, so any int can be passed, whether or not the
  /// native side defines it.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CScheduleJob_setTypeOfSchedule")]
  public static extern void CScheduleJob_setTypeOfSchedule(HandleRef jarg1, int jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CScheduleJob_getTypeOfSchedule")]
  public static extern int CScheduleJob_getTypeOfSchedule(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CScheduleJob_setDaysToRun")]
  public static extern void CScheduleJob_setDaysToRun(HandleRef jarg1, int jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CScheduleJob_getDaysToRun")]
  public static extern int CScheduleJob_getDaysToRun(HandleRef jarg1);

  /// <summary>
  /// Date and time are unsigned 64-bit values, so the native parameters must be 64 bits wide as
  /// well.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CScheduleJob_setDate")]
  public static extern void CScheduleJob_setDate(HandleRef jarg1, ulong jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CScheduleJob_getDate")]
  public static extern ulong CScheduleJob_getDate(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CScheduleJob_setTime")]
  public static extern void CScheduleJob_setTime(HandleRef jarg1, ulong jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CScheduleJob_getTime")]
  public static extern ulong CScheduleJob_getTime(HandleRef jarg1);

  /// <summary>
  /// Saves through the object's pointer and returns BOOL.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CScheduleJob_saveScheduleJob")]
  public static extern bool CScheduleJob_saveScheduleJob(HandleRef jarg1);

  /// <summary>
  /// Unlike the other CScheduleJob setters, this one returns BOOL, so the native side can refuse
  /// the value.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CScheduleJob_setDayofMonth")]
  public static extern bool CScheduleJob_setDayofMonth(HandleRef jarg1, uint jarg2);

  /// <summary>
  /// Looks a briefcase name up by unsigned index; use getNumberOfBriefcases to find the count.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJob_getBriefcaseName")]
  public static extern string CSyncJob_getBriefcaseName(HandleRef jarg1, uint jarg2);

  /// <summary>
  /// Add and remove take the briefcase name as a string and report the result as BOOL.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJob_addBriefcaseName")]
  public static extern bool CSyncJob_addBriefcaseName(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJob_removeBriefcaseName")]
  public static extern bool CSyncJob_removeBriefcaseName(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJob_getName")]
  public static extern string CSyncJob_getName(HandleRef jarg1);

  /// <summary>
  /// Frees the native CSyncJob; the usual once-only rule for delete_ exports applies.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_delete_CSyncJob")]
  public static extern void delete_CSyncJob(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJob_ReadSyncJob")]
  public static extern bool CSyncJob_ReadSyncJob(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJob_WriteSyncJob")]
  public static extern bool CSyncJob_WriteSyncJob(HandleRef jarg1);

  /// <summary>
  /// The setters for conflict resolution, sync direction and advanced attributes take an int and
  /// return BOOL, so a value can be refused natively.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJob_setConflictResolution")]
  public static extern bool CSyncJob_setConflictResolution(HandleRef jarg1, int jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJob_getConflictResolution")]
  public static extern int CSyncJob_getConflictResolution(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJob_setSyncDirection")]
  public static extern bool CSyncJob_setSyncDirection(HandleRef jarg1, int jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJob_getSyncDirection")]
  public static extern int CSyncJob_getSyncDirection(HandleRef jarg1);

  /// <summary>
  /// File types are passed as one string; any list format inside it is defined by the native code.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJob_setFilesTypes")]
  public static extern bool CSyncJob_setFilesTypes(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJob_getFilesTypes")]
  public static extern string CSyncJob_getFilesTypes(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJob_setAdvancedAttributes")]
  public static extern bool CSyncJob_setAdvancedAttributes(HandleRef jarg1, int jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJob_getAdvancedAttributes")]
  public static extern int CSyncJob_getAdvancedAttributes(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJob_getNumberOfBriefcases")]
  public static extern uint CSyncJob_getNumberOfBriefcases(HandleRef jarg1);

  /// <summary>
  /// Frees the native CSyncJobList; after this call its pointer must not be passed to any export.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_delete_CSyncJobList")]
  public static extern void delete_CSyncJobList(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJobList_ReadSyncJobList")]
  public static extern bool CSyncJobList_ReadSyncJobList(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJobList_WriteSyncJobList")]
  public static extern bool CSyncJobList_WriteSyncJobList(HandleRef jarg1);

  /// <summary>
  /// Two overloads for adding a job: this one takes a name string, and __SWIG_1 takes another
  /// object's native pointer. Both return int.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJobList_AddSyncJob__SWIG_0")]
  public static extern int CSyncJobList_AddSyncJob__SWIG_0(HandleRef jarg1, string jarg2);

  /// <summary>
  /// jarg2 carries an object's native pointer, and HandleRef keeps that object's owner reachable
  /// during the call.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJobList_AddSyncJob__SWIG_1")]
  public static extern int CSyncJobList_AddSyncJob__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJobList_GetSyncJobName")]
  public static extern string CSyncJobList_GetSyncJobName(HandleRef jarg1, uint jarg2);

  /// <summary>
  /// The job is picked by unsigned index and handed over through the object pointer in jarg3; the
  /// BOOL reports whether it succeeded.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJobList_GetSyncJob")]
  public static extern bool CSyncJobList_GetSyncJob(HandleRef jarg1, uint jarg2, HandleRef jarg3);

  /// <summary>
  /// The last sync time is an unsigned 64-bit value for the job at the given index.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJobList_GetLastSyncTime")]
  public static extern ulong CSyncJobList_GetLastSyncTime(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJobList_GetNumberOfJobs")]
  public static extern uint CSyncJobList_GetNumberOfJobs(HandleRef jarg1);

  /// <summary>
  /// Same as GetSyncJob but looked up by name; jarg3 again carries an existing object's pointer.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJobList_FindSyncJobByName")]
  public static extern bool CSyncJobList_FindSyncJobByName(HandleRef jarg1, string jarg2, HandleRef jarg3);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJobList_deleteSyncJob")]
  public static extern bool CSyncJobList_deleteSyncJob(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Takes and returns a raw IntPtr rather than a HandleRef, so nothing keeps a managed owner alive
  /// while it runs.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJobListCsv_SWIGUpcast")]
  public static extern IntPtr CSyncJobListCsv_SWIGUpcast(IntPtr jarg1);

  /// <summary>
  /// Frees the native CSyncJobListCsv; it has its own export separate from delete_CSyncJobList.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_delete_CSyncJobListCsv")]
  public static extern void delete_CSyncJobListCsv(HandleRef jarg1);

  /// <summary>
  /// A separate export from CSyncJobList_ReadSyncJobList, so the two are bound independently and
  /// resolve on their first calls.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJobListCsv_ReadSyncJobList")]
  public static extern bool CSyncJobListCsv_ReadSyncJobList(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_CSyncJobListCsv_WriteSyncJobList")]
  public static extern bool CSyncJobListCsv_WriteSyncJobList(HandleRef jarg1);

  /// <summary>
  /// Returns the remote status as an int; its setter appears further down, and the order of
  /// declarations makes no difference to binding.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_remoteStatus_get")]
  public static extern int FtTransferInfo_remoteStatus_get(HandleRef jarg1);

  /// <summary>
  /// The FtTransferInfo flags below each have a set and get pair marshalled as 4-byte BOOL.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_bFolder_set")]
  public static extern void FtTransferInfo_bFolder_set(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_bFolder_get")]
  public static extern bool FtTransferInfo_bFolder_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_bAttributesOnly_set")]
  public static extern void FtTransferInfo_bAttributesOnly_set(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_bAttributesOnly_get")]
  public static extern bool FtTransferInfo_bAttributesOnly_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_bSpeedSync_set")]
  public static extern void FtTransferInfo_bSpeedSync_set(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_bSpeedSync_get")]
  public static extern bool FtTransferInfo_bSpeedSync_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_bAllowCompression_set")]
  public static extern void FtTransferInfo_bAllowCompression_set(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_bAllowCompression_get")]
  public static extern bool FtTransferInfo_bAllowCompression_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_bRemote_set")]
  public static extern void FtTransferInfo_bRemote_set(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_bRemote_get")]
  public static extern bool FtTransferInfo_bRemote_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_bMove_set")]
  public static extern void FtTransferInfo_bMove_set(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_bMove_get")]
  public static extern bool FtTransferInfo_bMove_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_bOverwrite_set")]
  public static extern void FtTransferInfo_bOverwrite_set(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_bOverwrite_get")]
  public static extern bool FtTransferInfo_bOverwrite_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_bContinueOnError_set")]
  public static extern void FtTransferInfo_bContinueOnError_set(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_bContinueOnError_get")]
  public static extern bool FtTransferInfo_bContinueOnError_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_bRenameOriginal_set")]
  public static extern void FtTransferInfo_bRenameOriginal_set(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_bRenameOriginal_get")]
  public static extern bool FtTransferInfo_bRenameOriginal_get(HandleRef jarg1);

  /// <summary>
  /// Type and conflict type travel as int; the conflict index is uint.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_m_type_set")]
  public static extern void FtTransferInfo_m_type_set(HandleRef jarg1, int jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_m_type_get")]
  public static extern int FtTransferInfo_m_type_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_m_conflictType_set")]
  public static extern void FtTransferInfo_m_conflictType_set(HandleRef jarg1, int jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_m_conflictType_get")]
  public static extern int FtTransferInfo_m_conflictType_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_m_conflictIndex_set")]
  public static extern void FtTransferInfo_m_conflictIndex_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_m_conflictIndex_get")]
  public static extern uint FtTransferInfo_m_conflictIndex_get(HandleRef jarg1);

  /// <summary>
  /// Five constructor exports drop one trailing argument each: __SWIG_0 takes six arguments and
  /// __SWIG_4 takes only the two strings.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_new_FtTransferInfo__SWIG_0")]
  public static extern IntPtr new_FtTransferInfo__SWIG_0(string jarg1, string jarg2, int jarg3, bool jarg4, bool jarg5, bool jarg6);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_new_FtTransferInfo__SWIG_1")]
  public static extern IntPtr new_FtTransferInfo__SWIG_1(string jarg1, string jarg2, int jarg3, bool jarg4, bool jarg5);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_new_FtTransferInfo__SWIG_2")]
  public static extern IntPtr new_FtTransferInfo__SWIG_2(string jarg1, string jarg2, int jarg3, bool jarg4);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_new_FtTransferInfo__SWIG_3")]
  public static extern IntPtr new_FtTransferInfo__SWIG_3(string jarg1, string jarg2, int jarg3);

  /// <summary>
  /// The shortest constructor: only the two strings are passed, so the omitted settings come from
  /// native defaults.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_new_FtTransferInfo__SWIG_4")]
  public static extern IntPtr new_FtTransferInfo__SWIG_4(string jarg1, string jarg2);

  /// <summary>
  /// Frees the native FtTransferInfo, whichever constructor export created it.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_delete_FtTransferInfo")]
  public static extern void delete_FtTransferInfo(HandleRef jarg1);

  /// <summary>
  /// Local and remote paths are string fields, set as ANSI copies and read back as new managed
  /// strings.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_localPath_set")]
  public static extern void FtTransferInfo_localPath_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_localPath_get")]
  public static extern string FtTransferInfo_localPath_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_remotePath_set")]
  public static extern void FtTransferInfo_remotePath_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_remotePath_get")]
  public static extern string FtTransferInfo_remotePath_get(HandleRef jarg1);

  /// <summary>
  /// Local status, like remote status, is an int field.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_localStatus_set")]
  public static extern void FtTransferInfo_localStatus_set(HandleRef jarg1, int jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_localStatus_get")]
  public static extern int FtTransferInfo_localStatus_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_FtTransferInfo_remoteStatus_set")]
  public static extern void FtTransferInfo_remoteStatus_set(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Frees a SyncJobsListData created by new_SyncJobsListData.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_delete_SyncJobsListData")]
  public static extern void delete_SyncJobsListData(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_SyncJobsListData_version_set")]
  public static extern void SyncJobsListData_version_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_SyncJobsListData_version_get")]
  public static extern uint SyncJobsListData_version_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_SyncJobsListData_name_set")]
  public static extern void SyncJobsListData_name_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_SyncJobsListData_name_get")]
  public static extern string SyncJobsListData_name_get(HandleRef jarg1);

  /// <summary>
  /// lastSyncTime is unsigned 64-bit, matching the type returned by CSyncJobList_GetLastSyncTime.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_SyncJobsListData_lastSyncTime_set")]
  public static extern void SyncJobsListData_lastSyncTime_set(HandleRef jarg1, ulong jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_SyncJobsListData_lastSyncTime_get")]
  public static extern ulong SyncJobsListData_lastSyncTime_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_new_SyncJobsListData")]
  public static extern IntPtr new_SyncJobsListData();

  /// <summary>
  /// Frees the native callback object.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_delete_USLibAuthenticationCheckCallback")]
  public static extern void delete_USLibAuthenticationCheckCallback(HandleRef jarg1);

  /// <summary>
  /// Same parameter list as IsThisUserAllowed below, three strings and a bool, but bound to a
  /// separate export, so the export name alone decides which native function runs.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationCheckCallback_IsThisUserAllowedSwigExplicitUSLibAuthenticationCheckCallback")]
  public static extern bool USLibAuthenticationCheckCallback_IsThisUserAllowedSwigExplicitUSLibAuthenticationCheckCallback(HandleRef jarg1, string jarg2, string jarg3, string jarg4, bool jarg5);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationCheckCallback_IsThisUserAllowed")]
  public static extern bool USLibAuthenticationCheckCallback_IsThisUserAllowed(HandleRef jarg1, string jarg2, string jarg3, string jarg4, bool jarg5);

  /// <summary>
  /// Domain, username and password are string fields with set and get pairs, like the
  /// RegistrationData fields.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationCheckCallback_domain_set")]
  public static extern void USLibAuthenticationCheckCallback_domain_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationCheckCallback_domain_get")]
  public static extern string USLibAuthenticationCheckCallback_domain_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationCheckCallback_username_set")]
  public static extern void USLibAuthenticationCheckCallback_username_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationCheckCallback_username_get")]
  public static extern string USLibAuthenticationCheckCallback_username_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationCheckCallback_password_set")]
  public static extern void USLibAuthenticationCheckCallback_password_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationCheckCallback_password_get")]
  public static extern string USLibAuthenticationCheckCallback_password_get(HandleRef jarg1);

  /// <summary>
  /// The caller owns the returned pointer and releases it with
  /// delete_USLibAuthenticationCheckCallback.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_new_USLibAuthenticationCheckCallback")]
  public static extern IntPtr new_USLibAuthenticationCheckCallback();

  /// <summary>
  /// jarg2 becomes a native function pointer. If native code keeps that pointer after this returns,
  /// the delegate must stay referenced, as stringDelegate is, or it can be collected while still in
  /// use.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationCheckCallback_director_connect")]
  public static extern void USLibAuthenticationCheckCallback_director_connect(HandleRef jarg1, USLibAuthenticationCheckCallback.SwigDelegateUSLibAuthenticationCheckCallback_0 jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationPromptCallback_bSSPI_get")]
  public static extern bool USLibAuthenticationPromptCallback_bSSPI_get(HandleRef jarg1);

  /// <summary>
  /// Creates a prompt callback object; the caller owns it until
  /// delete_USLibAuthenticationPromptCallback.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_new_USLibAuthenticationPromptCallback")]
  public static extern IntPtr new_USLibAuthenticationPromptCallback();

  /// <summary>
  /// Same delegate rule as the authentication check connect: the delegate must match the native
  /// function pointer's signature and stay referenced while native code may call it.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationPromptCallback_director_connect")]
  public static extern void USLibAuthenticationPromptCallback_director_connect(HandleRef jarg1, USLibAuthenticationPromptCallback.SwigDelegateUSLibAuthenticationPromptCallback_0 jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_delete_USLibAuthenticationPromptCallback")]
  public static extern void delete_USLibAuthenticationPromptCallback(HandleRef jarg1);

  /// <summary>
  /// Two exports with identical parameters again, differing only in name; the wrapper chooses
  /// between them by which method it calls.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationPromptCallback_authenticationCallbackSwigExplicitUSLibAuthenticationPromptCallback")]
  public static extern bool USLibAuthenticationPromptCallback_authenticationCallbackSwigExplicitUSLibAuthenticationPromptCallback(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationPromptCallback_authenticationCallback")]
  public static extern bool USLibAuthenticationPromptCallback_authenticationCallback(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationPromptCallback_domain_set")]
  public static extern void USLibAuthenticationPromptCallback_domain_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationPromptCallback_domain_get")]
  public static extern string USLibAuthenticationPromptCallback_domain_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationPromptCallback_username_set")]
  public static extern void USLibAuthenticationPromptCallback_username_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationPromptCallback_username_get")]
  public static extern string USLibAuthenticationPromptCallback_username_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationPromptCallback_password_set")]
  public static extern void USLibAuthenticationPromptCallback_password_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationPromptCallback_password_get")]
  public static extern string USLibAuthenticationPromptCallback_password_get(HandleRef jarg1);

  /// <summary>
  /// bBasic and bSSPI are bool fields with set and get pairs; the bSSPI getter is declared further
  /// up, and the order of declarations does not matter.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationPromptCallback_bBasic_set")]
  public static extern void USLibAuthenticationPromptCallback_bBasic_set(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationPromptCallback_bBasic_get")]
  public static extern bool USLibAuthenticationPromptCallback_bBasic_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibAuthenticationPromptCallback_bSSPI_set")]
  public static extern void USLibAuthenticationPromptCallback_bSSPI_set(HandleRef jarg1, bool jarg2);

  /// <summary>
  /// Frees the native connection callback object.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_delete_USLibConnectionCallback")]
  public static extern void delete_USLibConnectionCallback(HandleRef jarg1);

  /// <summary>
  /// Takes the library object's pointer and one ANSI string; the same-named export without
  /// SwigExplicit has an identical signature.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibConnectionCallback_connectionCallbackSwigExplicitUSLibConnectionCallback")]
  public static extern bool USLibConnectionCallback_connectionCallbackSwigExplicitUSLibConnectionCallback(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibConnectionCallback_connectionCallback")]
  public static extern bool USLibConnectionCallback_connectionCallback(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibConnectionCallback_from_set")]
  public static extern void USLibConnectionCallback_from_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibConnectionCallback_from_get")]
  public static extern string USLibConnectionCallback_from_get(HandleRef jarg1);

  /// <summary>
  /// Creates the callback; ownership passes to the caller.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_new_USLibConnectionCallback")]
  public static extern IntPtr new_USLibConnectionCallback();

  /// <summary>
  /// The delegate passed in is subject to the same lifetime rule as the other connect calls.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibConnectionCallback_director_connect")]
  public static extern void USLibConnectionCallback_director_connect(HandleRef jarg1, USLibConnectionCallback.SwigDelegateUSLibConnectionCallback_0 jarg2);

  /// <summary>
  /// data, key, keyValue, type and name are string fields, each with a set and get pair.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibNegotiateSyncPathsCallback_data_set")]
  public static extern void USLibNegotiateSyncPathsCallback_data_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibNegotiateSyncPathsCallback_data_get")]
  public static extern string USLibNegotiateSyncPathsCallback_data_get(HandleRef jarg1);

  /// <summary>
  /// A bool field marshalled as a 4-byte BOOL.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibNegotiateSyncPathsCallback_bUnattended_set")]
  public static extern void USLibNegotiateSyncPathsCallback_bUnattended_set(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibNegotiateSyncPathsCallback_bUnattended_get")]
  public static extern bool USLibNegotiateSyncPathsCallback_bUnattended_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_new_USLibNegotiateSyncPathsCallback")]
  public static extern IntPtr new_USLibNegotiateSyncPathsCallback();

  /// <summary>
  /// The delegate type is nested in the callback's wrapper class, so its signature must match the
  /// native function pointer exactly.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibNegotiateSyncPathsCallback_director_connect")]
  public static extern void USLibNegotiateSyncPathsCallback_director_connect(HandleRef jarg1, USLibNegotiateSyncPathsCallback.SwigDelegateUSLibNegotiateSyncPathsCallback_0 jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_delete_USLibNegotiateSyncPathsCallback")]
  public static extern void delete_USLibNegotiateSyncPathsCallback(HandleRef jarg1);

  /// <summary>
  /// Takes no arguments besides the object pointer; results pass through the string fields rather
  /// than through parameters.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibNegotiateSyncPathsCallback_negotiateSyncPathsCallbackSwigExplicitUSLibNegotiateSyncPathsCallback")]
  public static extern bool USLibNegotiateSyncPathsCallback_negotiateSyncPathsCallbackSwigExplicitUSLibNegotiateSyncPathsCallback(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibNegotiateSyncPathsCallback_negotiateSyncPathsCallback")]
  public static extern bool USLibNegotiateSyncPathsCallback_negotiateSyncPathsCallback(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibNegotiateSyncPathsCallback_key_set")]
  public static extern void USLibNegotiateSyncPathsCallback_key_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibNegotiateSyncPathsCallback_key_get")]
  public static extern string USLibNegotiateSyncPathsCallback_key_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibNegotiateSyncPathsCallback_keyValue_set")]
  public static extern void USLibNegotiateSyncPathsCallback_keyValue_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibNegotiateSyncPathsCallback_keyValue_get")]
  public static extern string USLibNegotiateSyncPathsCallback_keyValue_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibNegotiateSyncPathsCallback_type_set")]
  public static extern void USLibNegotiateSyncPathsCallback_type_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibNegotiateSyncPathsCallback_type_get")]
  public static extern string USLibNegotiateSyncPathsCallback_type_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibNegotiateSyncPathsCallback_name_set")]
  public static extern void USLibNegotiateSyncPathsCallback_name_set(HandleRef jarg1, string jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibNegotiateSyncPathsCallback_name_get")]
  public static extern string USLibNegotiateSyncPathsCallback_name_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_delete_USLibProgressCallback")]
  public static extern void delete_USLibProgressCallback(HandleRef jarg1);

  /// <summary>
  /// int, uint, 64-bit ulong and int, in that order; the native function must use the same widths,
  /// or the arguments after the wrong one are read incorrectly.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibProgressCallback_progressCallbackSwigExplicitUSLibProgressCallback")]
  public static extern bool USLibProgressCallback_progressCallbackSwigExplicitUSLibProgressCallback(HandleRef jarg1, int jarg2, uint jarg3, ulong jarg4, int jarg5);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibProgressCallback_progressCallback")]
  public static extern bool USLibProgressCallback_progressCallback(HandleRef jarg1, int jarg2, uint jarg3, ulong jarg4, int jarg5);

  /// <summary>
  /// bCancelAll is a bool field that can be set and read on the callback object.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibProgressCallback_bCancelAll_set")]
  public static extern void USLibProgressCallback_bCancelAll_set(HandleRef jarg1, bool jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibProgressCallback_bCancelAll_get")]
  public static extern bool USLibProgressCallback_bCancelAll_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_new_USLibProgressCallback")]
  public static extern IntPtr new_USLibProgressCallback();

  /// <summary>
  /// Connects the delegate in jarg2, under the same lifetime rule as the other connect calls.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_USLibProgressCallback_director_connect")]
  public static extern void USLibProgressCallback_director_connect(HandleRef jarg1, USLibProgressCallback.SwigDelegateUSLibProgressCallback_0 jarg2);

  /// <summary>
  /// A struct-typed member travels as a pointer rather than by value, so the getter returns an
  /// IntPtr and the setter takes a HandleRef.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_fileattributes_ftCreationTime_get")]
  public static extern IntPtr fileattributes_ftCreationTime_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_fileattributes_ftLastAccessTime_set")]
  public static extern void fileattributes_ftLastAccessTime_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_fileattributes_ftLastAccessTime_get")]
  public static extern IntPtr fileattributes_ftLastAccessTime_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_fileattributes_ftLastWriteTime_set")]
  public static extern void fileattributes_ftLastWriteTime_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_fileattributes_ftLastWriteTime_get")]
  public static extern IntPtr fileattributes_ftLastWriteTime_get(HandleRef jarg1);

  /// <summary>
  /// The CRC is an unsigned 32-bit field.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_fileattributes_ulCrc_set")]
  public static extern void fileattributes_ulCrc_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_fileattributes_ulCrc_get")]
  public static extern uint fileattributes_ulCrc_get(HandleRef jarg1);

  /// <summary>
  /// Frees the native fileattributes object.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_delete_fileattributes")]
  public static extern void delete_fileattributes(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_new_fileattributes")]
  public static extern IntPtr new_fileattributes();

  /// <summary>
  /// filetype travels as an int; attrs and tuplePerms are uint fields.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_fileattributes_filetype_set")]
  public static extern void fileattributes_filetype_set(HandleRef jarg1, int jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_fileattributes_filetype_get")]
  public static extern int fileattributes_filetype_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_fileattributes_attrs_set")]
  public static extern void fileattributes_attrs_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_fileattributes_attrs_get")]
  public static extern uint fileattributes_attrs_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_fileattributes_tuplePerms_set")]
  public static extern void fileattributes_tuplePerms_set(HandleRef jarg1, uint jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_fileattributes_tuplePerms_get")]
  public static extern uint fileattributes_tuplePerms_get(HandleRef jarg1);

  /// <summary>
  /// sizeOrig is struct-typed like the time fields, so it is also set by pointer and read as an
  /// IntPtr.
  /// </summary>
  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_fileattributes_sizeOrig_set")]
  public static extern void fileattributes_sizeOrig_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_fileattributes_sizeOrig_get")]
  public static extern IntPtr fileattributes_sizeOrig_get(HandleRef jarg1);

  [DllImport("NetApiWrap.dll", EntryPoint="CSharp_fileattributes_ftCreationTime_set")]
  public static extern void fileattributes_ftCreationTime_set(HandleRef jarg1, HandleRef jarg2);
}
