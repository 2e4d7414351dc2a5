/*
 * Native prompt callback whose authenticationCallback can be overridden in managed code.
 * Construction creates an owned native object, and SwigDirectorConnect then registers a delegate
 * only if the runtime type declares its own authenticationCallback. The domain, username and
 * password string properties and the bBasic and bSSPI flags map onto fields of the native object.
 * The string accessors check for a pending native exception after each call; the bool accessors do
 * not.
 */
using System;
using System.Runtime.InteropServices;

public class USLibAuthenticationPromptCallback : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True means Dispose deletes the native object. Wrappers built through the internal constructor
  /// may leave it false and only forget the handle.
  /// </summary>
  protected bool swigCMemOwn;

  internal USLibAuthenticationPromptCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(USLibAuthenticationPromptCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~USLibAuthenticationPromptCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Once the handle is zero, this whole block is skipped, which makes repeated Dispose calls
      // harmless.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UltraSyncWrapperPINVOKE.delete_USLibAuthenticationPromptCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual bool authenticationCallback() {
    // This chooses between two native entry points by whether a subclass overrides this method.
    // The explicit one lets an override call base without re-entering itself through the delegate.
    bool ret = (SwigDerivedClassHasMethod("authenticationCallback", swigMethodTypes0) ? UltraSyncWrapperPINVOKE.USLibAuthenticationPromptCallback_authenticationCallbackSwigExplicitUSLibAuthenticationPromptCallback(swigCPtr) : UltraSyncWrapperPINVOKE.USLibAuthenticationPromptCallback_authenticationCallback(swigCPtr));
    return ret;
  }

  public string domain { 
    set {
      UltraSyncWrapperPINVOKE.USLibAuthenticationPromptCallback_domain_set(swigCPtr, value); 
      // A string conversion on the native side can leave a pending exception, which is rethrown
      // here.
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.USLibAuthenticationPromptCallback_domain_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string username { 
    set {
      UltraSyncWrapperPINVOKE.USLibAuthenticationPromptCallback_username_set(swigCPtr, value); 
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.USLibAuthenticationPromptCallback_username_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string password { 
    set {
      UltraSyncWrapperPINVOKE.USLibAuthenticationPromptCallback_password_set(swigCPtr, value); 
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.USLibAuthenticationPromptCallback_password_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool bBasic { 
    set {
      // Bool fields are set without the pending-exception check that string fields use.
      UltraSyncWrapperPINVOKE.USLibAuthenticationPromptCallback_bBasic_set(swigCPtr, value); 
    } 
    get {
      bool ret = UltraSyncWrapperPINVOKE.USLibAuthenticationPromptCallback_bBasic_get(swigCPtr);
      return ret;
    } 
  }

  public bool bSSPI { 
    set {
      UltraSyncWrapperPINVOKE.USLibAuthenticationPromptCallback_bSSPI_set(swigCPtr, value); 
    } 
    get {
      bool ret = UltraSyncWrapperPINVOKE.USLibAuthenticationPromptCallback_bSSPI_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Calls go in this order because connecting needs the handle that the chained constructor
  /// stores.
  /// </summary>
  public USLibAuthenticationPromptCallback() : this(UltraSyncWrapperPINVOKE.new_USLibAuthenticationPromptCallback(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    // The test uses the runtime type, so a subclass that does not override leaves swigDelegate0
    // null and passes null to native code.
    if (SwigDerivedClassHasMethod("authenticationCallback", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateUSLibAuthenticationPromptCallback_0(SwigDirectorauthenticationCallback);
    UltraSyncWrapperPINVOKE.USLibAuthenticationPromptCallback_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName,
        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | 
        System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // The method lookup uses an empty type array, matching the parameterless
    // authenticationCallback and no overload.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(USLibAuthenticationPromptCallback));
    return hasDerivedMethod;
  }

  private bool SwigDirectorauthenticationCallback() {
    return authenticationCallback();
  }

  public delegate bool SwigDelegateUSLibAuthenticationPromptCallback_0();
  /// <summary>
  /// Held here so the garbage collector does not reclaim the delegate while native code may still
  /// call it.
  /// </summary>
  private SwigDelegateUSLibAuthenticationPromptCallback_0 swigDelegate0;

  private static Type[] swigMethodTypes0 = new Type[]{  };
}
