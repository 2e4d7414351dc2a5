/*
 * Lets a managed subclass supply the user check that native code asks for. The public constructor
 * creates an owned native object and then connects a delegate for IsThisUserAllowed, but only when
 * the runtime type overrides that method. Native code reaches the override through
 * SwigDirectorIsThisUserAllowed. The domain, username and password properties read and write
 * fields of the native object. Every call here that passes strings rethrows any pending native
 * exception afterwards.
 */
using System;
using System.Runtime.InteropServices;

public class USLibAuthenticationCheckCallback : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Set to true only by the public constructor. The internal constructor takes ownership from its
  /// caller.
  /// </summary>
  protected bool swigCMemOwn;

  internal USLibAuthenticationCheckCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(USLibAuthenticationCheckCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~USLibAuthenticationCheckCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A zero handle means already disposed, so the finalizer after an explicit Dispose deletes
      // nothing.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UltraSyncWrapperPINVOKE.delete_USLibAuthenticationCheckCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual bool IsThisUserAllowed(string arg0, string arg1, string arg2, bool arg3) {
    // When a subclass overrides this method, the explicit entry point is taken, so a base call
    // from inside the override runs the native implementation instead of dispatching back into the
    // override. Without an override, the ordinary virtual entry point is used.
    bool ret = (SwigDerivedClassHasMethod("IsThisUserAllowed", swigMethodTypes0) ? UltraSyncWrapperPINVOKE.USLibAuthenticationCheckCallback_IsThisUserAllowedSwigExplicitUSLibAuthenticationCheckCallback(swigCPtr, arg0, arg1, arg2, arg3) : UltraSyncWrapperPINVOKE.USLibAuthenticationCheckCallback_IsThisUserAllowed(swigCPtr, arg0, arg1, arg2, arg3));
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string domain { 
    set {
      UltraSyncWrapperPINVOKE.USLibAuthenticationCheckCallback_domain_set(swigCPtr, value); 
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.USLibAuthenticationCheckCallback_domain_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string username { 
    set {
      UltraSyncWrapperPINVOKE.USLibAuthenticationCheckCallback_username_set(swigCPtr, value); 
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.USLibAuthenticationCheckCallback_username_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string password { 
    set {
      UltraSyncWrapperPINVOKE.USLibAuthenticationCheckCallback_password_set(swigCPtr, value); 
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.USLibAuthenticationCheckCallback_password_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The native object must exist before SwigDirectorConnect, which registers against its handle.
  /// </summary>
  public USLibAuthenticationCheckCallback() : this(UltraSyncWrapperPINVOKE.new_USLibAuthenticationCheckCallback(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("IsThisUserAllowed", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateUSLibAuthenticationCheckCallback_0(SwigDirectorIsThisUserAllowed);
    UltraSyncWrapperPINVOKE.USLibAuthenticationCheckCallback_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName,
        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | 
        System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // This is false when the method found is declared by this class itself. Only a declaration in
    // a subclass counts.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(USLibAuthenticationCheckCallback));
    return hasDerivedMethod;
  }

  private bool SwigDirectorIsThisUserAllowed(string arg0, string arg1, string arg2, bool arg3) {
    return IsThisUserAllowed(arg0, arg1, arg2, arg3);
  }

  public delegate bool SwigDelegateUSLibAuthenticationCheckCallback_0(string arg0, string arg1, string arg2, bool arg3);
  /// <summary>
  /// Kept in a field so the delegate passed to native code remains reachable for as long as this
  /// object is.
  /// </summary>
  private SwigDelegateUSLibAuthenticationCheckCallback_0 swigDelegate0;

  /// <summary>
  /// These match the IsThisUserAllowed parameters exactly, so the lookup cannot pick an overload
  /// with another signature.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { typeof(string), typeof(string), typeof(string), typeof(bool) };
}
