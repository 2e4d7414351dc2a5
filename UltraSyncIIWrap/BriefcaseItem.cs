/*
 * Wraps one native object for C#. The instance stores only a pointer, and each get or set of
 * version, leftBasePath and rightBasePath calls straight into UltraSyncWrapperPINVOKE, so nothing
 * is cached here. The string accessors also rethrow any exception the native call left pending in
 * SWIGPendingException. The public constructor creates a native instance and owns it, and Dispose
 * deletes that instance at most once, whether Dispose is called directly or by the finalizer.
 */
using System;
using System.Runtime.InteropServices;

public class BriefcaseItem : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BriefcaseItem(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // HandleRef keeps this wrapper reachable until each P/Invoke call that uses the pointer
    // returns, so the finalizer cannot delete the object in the middle of a call.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BriefcaseItem obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BriefcaseItem() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete call and the pointer is zeroed after it, so a
          // second Dispose deletes nothing.
          swigCMemOwn = false;
          UltraSyncWrapperPINVOKE.delete_BriefcaseItem(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public uint version { 
    set {
      UltraSyncWrapperPINVOKE.BriefcaseItem_version_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.BriefcaseItem_version_get(swigCPtr);
      return ret;
    } 
  }

  public string leftBasePath { 
    set {
      UltraSyncWrapperPINVOKE.BriefcaseItem_leftBasePath_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.BriefcaseItem_leftBasePath_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string rightBasePath { 
    set {
      UltraSyncWrapperPINVOKE.BriefcaseItem_rightBasePath_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.BriefcaseItem_rightBasePath_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public BriefcaseItem() : this(UltraSyncWrapperPINVOKE.new_BriefcaseItem(), true) {
  }

}
