/*
 * Wraps a native briefcase object. Every method other than Dispose passes the stored native
 * pointer and its arguments to a static P/Invoke entry point and returns the native result
 * unchanged. Methods that take strings also rethrow, once the call returns, any exception the
 * native side recorded during it. Folders are read by count and index through getNumberOfFolders
 * and getBriefCaseItem.
 */
using System;
using System.Runtime.InteropServices;

public class CBriefcase : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable during each P/Invoke call, so the finalizer cannot
  /// delete the native object while a call is still using it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Cleared before the native delete, so a repeated Dispose or the finalizer cannot delete the
  /// object twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal CBriefcase(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CBriefcase obj) {
    // A null wrapper becomes a zero handle, so native code receives a null pointer instead of the
    // managed side throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CBriefcase() {
    Dispose();
  }

  public virtual void Dispose() {
    // After the first call the handle is zero, so any later call only suppresses finalization.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UltraSyncWrapperPINVOKE.delete_CBriefcase(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual bool ReadBriefcase() {
    bool ret = UltraSyncWrapperPINVOKE.CBriefcase_ReadBriefcase(swigCPtr);
    return ret;
  }

  public virtual bool WriteBriefcase() {
    bool ret = UltraSyncWrapperPINVOKE.CBriefcase_WriteBriefcase(swigCPtr);
    return ret;
  }

  public virtual bool DeleteBriefcase() {
    bool ret = UltraSyncWrapperPINVOKE.CBriefcase_DeleteBriefcase(swigCPtr);
    return ret;
  }

  public virtual bool RenameBriefcase(string newbriefcaseName) {
    bool ret = UltraSyncWrapperPINVOKE.CBriefcase_RenameBriefcase(swigCPtr, newbriefcaseName);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool AddFolders(string leftPath, string rightPath, PATHTYPE pathtoAdd) {
    // The enum is passed as its int value. The overload without it uses a separate native entry.
    bool ret = UltraSyncWrapperPINVOKE.CBriefcase_AddFolders__SWIG_0(swigCPtr, leftPath, rightPath, (int)pathtoAdd);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool AddFolders(string leftPath, string rightPath) {
    bool ret = UltraSyncWrapperPINVOKE.CBriefcase_AddFolders__SWIG_1(swigCPtr, leftPath, rightPath);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool RemoveFolder(string path, PATHTYPE pathtoRemove) {
    bool ret = UltraSyncWrapperPINVOKE.CBriefcase_RemoveFolder__SWIG_0(swigCPtr, path, (int)pathtoRemove);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool RemoveFolder(string path) {
    bool ret = UltraSyncWrapperPINVOKE.CBriefcase_RemoveFolder__SWIG_1(swigCPtr, path);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual uint getNumberOfFolders() {
    uint ret = UltraSyncWrapperPINVOKE.CBriefcase_getNumberOfFolders(swigCPtr);
    return ret;
  }

  public virtual BriefcaseItem getBriefCaseItem(uint index) {
    IntPtr cPtr = UltraSyncWrapperPINVOKE.CBriefcase_getBriefCaseItem(swigCPtr, index);
    // Item wrappers are created with ownership false, so disposing one never deletes the native
    // item.
    BriefcaseItem ret = (cPtr == IntPtr.Zero) ? null : new BriefcaseItem(cPtr, false);
    return ret;
  }

  public string getName() {
    string ret = UltraSyncWrapperPINVOKE.CBriefcase_getName(swigCPtr);
    return ret;
  }

}
