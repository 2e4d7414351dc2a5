/*
 * Wraps a native sync-job record with version, name and last sync time fields. Each property reads
 * or writes the native field directly and keeps no managed copy. The public constructor allocates
 * and owns a fresh record. CSyncJobList methods accept instances of this class and pass only their
 * native pointer.
 */
using System;
using System.Runtime.InteropServices;

public class SyncJobsListData : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native record on Dispose or finalization.
  /// </summary>
  protected bool swigCMemOwn;

  internal SyncJobsListData(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SyncJobsListData obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SyncJobsListData() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UltraSyncWrapperPINVOKE.delete_SyncJobsListData(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public uint version {
    set {
      UltraSyncWrapperPINVOKE.SyncJobsListData_version_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.SyncJobsListData_version_get(swigCPtr);
      return ret;
    } 
  }

  public string name {
    set {
      UltraSyncWrapperPINVOKE.SyncJobsListData_name_set(swigCPtr, value);
      // Only name checks for a pending native exception, and it does so on both set and get.
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.SyncJobsListData_name_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public ulong lastSyncTime {
    set {
      UltraSyncWrapperPINVOKE.SyncJobsListData_lastSyncTime_set(swigCPtr, value);
    } 
    get {
      ulong ret = UltraSyncWrapperPINVOKE.SyncJobsListData_lastSyncTime_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Ownership true means Dispose or the finalizer deletes the native record allocated here.
  /// </summary>
  public SyncJobsListData() : this(UltraSyncWrapperPINVOKE.new_SyncJobsListData(), true) {
  }

}
