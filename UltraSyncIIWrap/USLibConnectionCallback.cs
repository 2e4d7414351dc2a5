/*
 * Lets native code call back into C#. The public constructor creates an owned native object.
 * SwigDirectorConnect then uses reflection to check whether the runtime type overrides
 * connectionCallback(string), and if it does, hands native code a delegate that routes back to
 * that override. Calling connectionCallback from C# picks between two native entry points by the
 * same check. The from property reads and writes a native string and rethrows any pending native
 * exception.
 */
using System;
using System.Runtime.InteropServices;

public class USLibConnectionCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal USLibConnectionCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(USLibConnectionCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~USLibConnectionCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UltraSyncWrapperPINVOKE.delete_USLibConnectionCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual bool connectionCallback(string from) {
    // The override test is true here only when a subclass override calls base.connectionCallback,
    // and that call takes the SwigExplicit entry; a plain base instance takes the other entry.
    bool ret = (SwigDerivedClassHasMethod("connectionCallback", swigMethodTypes0)) ? UltraSyncWrapperPINVOKE.USLibConnectionCallback_connectionCallbackSwigExplicitUSLibConnectionCallback(swigCPtr, from) : UltraSyncWrapperPINVOKE.USLibConnectionCallback_connectionCallback(swigCPtr, from);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string from { 
    set {
      UltraSyncWrapperPINVOKE.USLibConnectionCallback_from_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.USLibConnectionCallback_from_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public USLibConnectionCallback() : this(UltraSyncWrapperPINVOKE.new_USLibConnectionCallback(), true) {
    // Must run after the owned native object exists, because it passes swigCPtr to the connect
    // call.
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    // Without an override, swigDelegate0 stays null, and null is what the connect call receives.
    if (SwigDerivedClassHasMethod("connectionCallback", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateUSLibConnectionCallback_0(SwigDirectorconnectionCallback);
    UltraSyncWrapperPINVOKE.USLibConnectionCallback_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    // GetMethod with the exact (string) signature finds the most-derived declaration. If a
    // subclass overrides, DeclaringType is that subclass; otherwise it is this class, and
    // IsSubclassOf then returns false.
    System.Reflection.MethodInfo methodInfo = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(USLibConnectionCallback));
    return hasDerivedMethod;
  }

  /// <summary>
  /// Target of the delegate handed to native code: native calls arrive here and dispatch virtually
  /// to the override.
  /// </summary>
  private bool SwigDirectorconnectionCallback(string from) {
    return connectionCallback(from);
  }

  public delegate bool SwigDelegateUSLibConnectionCallback_0(string from);

  /// <summary>
  /// Kept in a field so the delegate stays reachable for the wrapper's lifetime; if it were
  /// collected, native code would hold a dead function pointer.
  /// </summary>
  private SwigDelegateUSLibConnectionCallback_0 swigDelegate0;

  /// <summary>
  /// Parameter list for the reflection lookup; it must match the signature of connectionCallback.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { typeof(string) };
}
