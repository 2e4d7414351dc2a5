/*
 * Native sync-path negotiation callback that managed code can subclass. The public constructor
 * creates an owned native object and connects a delegate to negotiateSyncPathsCallback when the
 * runtime type overrides it. Native code then calls the override through
 * SwigDirectornegotiateSyncPathsCallback. The key, keyValue, type, name and data strings and the
 * bUnattended flag live as fields on the native object and are read and written through their own
 * native calls. The five string properties rethrow pending native exceptions; bUnattended does not
 * check.
 */
using System;
using System.Runtime.InteropServices;

public class USLibNegotiateSyncPathsCallback : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag: true from the public constructor, taken as given from the internal one.
  /// </summary>
  protected bool swigCMemOwn;

  internal USLibNegotiateSyncPathsCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(USLibNegotiateSyncPathsCallback obj) {
    // Native parameters receive a zero handle for a null wrapper rather than a null-reference
    // failure.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~USLibNegotiateSyncPathsCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking on the instance serializes an explicit Dispose with the finalizer thread.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing the flag before deleting keeps a second pass from deleting the same native
          // object.
          swigCMemOwn = false;
          UltraSyncWrapperPINVOKE.delete_USLibNegotiateSyncPathsCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Called on every path, including an already-zero handle, so the finalizer is always
      // suppressed after Dispose.
      GC.SuppressFinalize(this);
    }
  }

  public virtual bool negotiateSyncPathsCallback() {
    // If a subclass overrides this method, the explicit entry point runs the native implementation
    // directly, so an override that calls base does not loop back to itself. Otherwise, the
    // virtual native entry point is called.
    bool ret = (SwigDerivedClassHasMethod("negotiateSyncPathsCallback", swigMethodTypes0) ? UltraSyncWrapperPINVOKE.USLibNegotiateSyncPathsCallback_negotiateSyncPathsCallbackSwigExplicitUSLibNegotiateSyncPathsCallback(swigCPtr) : UltraSyncWrapperPINVOKE.USLibNegotiateSyncPathsCallback_negotiateSyncPathsCallback(swigCPtr));
    return ret;
  }

  public string key { 
    set {
      UltraSyncWrapperPINVOKE.USLibNegotiateSyncPathsCallback_key_set(swigCPtr, value); 
      // Rethrows an exception raised while the native side handled the string, before control
      // returns to the caller.
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.USLibNegotiateSyncPathsCallback_key_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string keyValue { 
    set {
      UltraSyncWrapperPINVOKE.USLibNegotiateSyncPathsCallback_keyValue_set(swigCPtr, value); 
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.USLibNegotiateSyncPathsCallback_keyValue_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string type { 
    set {
      UltraSyncWrapperPINVOKE.USLibNegotiateSyncPathsCallback_type_set(swigCPtr, value); 
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.USLibNegotiateSyncPathsCallback_type_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string name { 
    set {
      UltraSyncWrapperPINVOKE.USLibNegotiateSyncPathsCallback_name_set(swigCPtr, value); 
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.USLibNegotiateSyncPathsCallback_name_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string data { 
    set {
      UltraSyncWrapperPINVOKE.USLibNegotiateSyncPathsCallback_data_set(swigCPtr, value); 
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.USLibNegotiateSyncPathsCallback_data_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool bUnattended { 
    set {
      // The bool setter and getter skip the pending-exception check that the string properties
      // perform.
      UltraSyncWrapperPINVOKE.USLibNegotiateSyncPathsCallback_bUnattended_set(swigCPtr, value); 
    } 
    get {
      bool ret = UltraSyncWrapperPINVOKE.USLibNegotiateSyncPathsCallback_bUnattended_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// This creates the native object and takes ownership, then connects the director delegate
  /// against the new handle.
  /// </summary>
  public USLibNegotiateSyncPathsCallback() : this(UltraSyncWrapperPINVOKE.new_USLibNegotiateSyncPathsCallback(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    // Registration happens once, here. An override added to the type later has no effect on an
    // existing instance.
    if (SwigDerivedClassHasMethod("negotiateSyncPathsCallback", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateUSLibNegotiateSyncPathsCallback_0(SwigDirectornegotiateSyncPathsCallback);
    UltraSyncWrapperPINVOKE.USLibNegotiateSyncPathsCallback_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName,
        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | 
        System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // Exact-signature lookup over public and non-public instance methods. A result declared by
    // this class means there is no override.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(USLibNegotiateSyncPathsCallback));
    return hasDerivedMethod;
  }

  private bool SwigDirectornegotiateSyncPathsCallback() {
    // This delegate target routes native calls into the virtual method, which reaches the subclass
    // override.
    return negotiateSyncPathsCallback();
  }

  public delegate bool SwigDelegateUSLibNegotiateSyncPathsCallback_0();
  /// <summary>
  /// Keeps the registered delegate alive for the lifetime of this wrapper.
  /// </summary>
  private SwigDelegateUSLibNegotiateSyncPathsCallback_0 swigDelegate0;

  /// <summary>
  /// The empty array matches the parameterless negotiateSyncPathsCallback signature.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[]{  };
}
