/*
 * Routes progress reports from native code to a C# override through a director, set up the same
 * way as the connection callback. The public constructor creates an owned native object and
 * registers a delegate only when the runtime type overrides progressCallback. Enum arguments cross
 * the boundary as int and are cast back on arrival. bCancelAll is a flag held in the native
 * object, not in this wrapper. No member here checks for a pending native exception.
 */
using System;
using System.Runtime.InteropServices;

public class USLibProgressCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal USLibProgressCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(USLibProgressCallback obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~USLibProgressCallback() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UltraSyncWrapperPINVOKE.delete_USLibProgressCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual bool progressCallback(FtProgress arg0, uint arg1, ulong arg2, FtStatus arg3) {
    // FtProgress and FtStatus are sent as int; a subclass calling base.progressCallback takes the
    // SwigExplicit entry.
    bool ret = (SwigDerivedClassHasMethod("progressCallback", swigMethodTypes0)) ? UltraSyncWrapperPINVOKE.USLibProgressCallback_progressCallbackSwigExplicitUSLibProgressCallback(swigCPtr, (int)arg0, arg1, arg2, (int)arg3) : UltraSyncWrapperPINVOKE.USLibProgressCallback_progressCallback(swigCPtr, (int)arg0, arg1, arg2, (int)arg3);
    return ret;
  }

  public bool bCancelAll { 
    set {
      // Held natively, so a value set here, for example from inside an override, lives in the
      // native object rather than in this wrapper.
      UltraSyncWrapperPINVOKE.USLibProgressCallback_bCancelAll_set(swigCPtr, value);
    } 
    get {
      bool ret = UltraSyncWrapperPINVOKE.USLibProgressCallback_bCancelAll_get(swigCPtr);
      return ret;
    } 
  }

  public USLibProgressCallback() : this(UltraSyncWrapperPINVOKE.new_USLibProgressCallback(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    // With no override, swigDelegate0 stays null and null is passed to the connect call.
    if (SwigDerivedClassHasMethod("progressCallback", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateUSLibProgressCallback_0(SwigDirectorprogressCallback);
    UltraSyncWrapperPINVOKE.USLibProgressCallback_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // The most-derived declaration of the exact four-parameter signature decides; the base class
    // itself yields false.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(USLibProgressCallback));
    return hasDerivedMethod;
  }

  private bool SwigDirectorprogressCallback(int arg0, uint arg1, ulong arg2, int arg3) {
    // Casts back to the enums without range checks: an FtStatus of -1 arrives as ProtocolError,
    // and an unlisted code stays an unnamed FtStatus.
    return progressCallback((FtProgress)arg0, arg1, arg2, (FtStatus)arg3);
  }

  public delegate bool SwigDelegateUSLibProgressCallback_0(int arg0, uint arg1, ulong arg2, int arg3);

  /// <summary>
  /// Kept in a field so the garbage collector cannot reclaim the delegate while native code still
  /// holds it.
  /// </summary>
  private SwigDelegateUSLibProgressCallback_0 swigDelegate0;

  /// <summary>
  /// Uses the enum types rather than int because the lookup targets the public overridable
  /// signature.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { typeof(FtProgress), typeof(uint), typeof(ulong), typeof(FtStatus) };
}
