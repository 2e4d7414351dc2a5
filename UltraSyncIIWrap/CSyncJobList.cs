/*
 * Wraps a native list of sync jobs that has its own read and write entry points and is queried by
 * index or by name. Records move across as SyncJobsListData objects: the caller supplies one, and
 * only its native pointer crosses the boundary. Read and write are virtual, so a derived list such
 * as CSyncJobListCsv can substitute its own native entries.
 */
using System;
using System.Runtime.InteropServices;

public class CSyncJobList : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Protected so a derived wrapper can clear it when it deletes the native object itself, which
  /// stops this class's Dispose from deleting it again.
  /// </summary>
  protected bool swigCMemOwn;

  internal CSyncJobList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSyncJobList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CSyncJobList() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UltraSyncWrapperPINVOKE.delete_CSyncJobList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual bool ReadSyncJobList() {
    bool ret = UltraSyncWrapperPINVOKE.CSyncJobList_ReadSyncJobList(swigCPtr);
    return ret;
  }

  public virtual bool WriteSyncJobList() {
    bool ret = UltraSyncWrapperPINVOKE.CSyncJobList_WriteSyncJobList(swigCPtr);
    return ret;
  }

  public virtual int AddSyncJob(string syncJobName) {
    int ret = UltraSyncWrapperPINVOKE.CSyncJobList_AddSyncJob__SWIG_0(swigCPtr, syncJobName);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual int AddSyncJob(SyncJobsListData syncJobListItem) {
    // Only the record's native pointer is passed. A null record becomes a zero pointer through
    // getCPtr.
    int ret = UltraSyncWrapperPINVOKE.CSyncJobList_AddSyncJob__SWIG_1(swigCPtr, SyncJobsListData.getCPtr(syncJobListItem));
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string GetSyncJobName(uint index) {
    string ret = UltraSyncWrapperPINVOKE.CSyncJobList_GetSyncJobName(swigCPtr, index);
    return ret;
  }

  /// <summary>
  /// The caller owns pSyncJobsListData. Its pointer is passed with the index, and unlike the
  /// name-based calls this one does not check for a pending native exception.
  /// </summary>
  public virtual bool GetSyncJob(uint index, SyncJobsListData pSyncJobsListData) {
    bool ret = UltraSyncWrapperPINVOKE.CSyncJobList_GetSyncJob(swigCPtr, index, SyncJobsListData.getCPtr(pSyncJobsListData));
    return ret;
  }

  public ulong GetLastSyncTime(uint index) {
    ulong ret = UltraSyncWrapperPINVOKE.CSyncJobList_GetLastSyncTime(swigCPtr, index);
    return ret;
  }

  public virtual uint GetNumberOfJobs() {
    uint ret = UltraSyncWrapperPINVOKE.CSyncJobList_GetNumberOfJobs(swigCPtr);
    return ret;
  }

  public virtual bool FindSyncJobByName(string name, SyncJobsListData syncJobsListData) {
    // Any exception recorded by the native side is rethrown after the call, so ret is discarded
    // when it throws.
    bool ret = UltraSyncWrapperPINVOKE.CSyncJobList_FindSyncJobByName(swigCPtr, name, SyncJobsListData.getCPtr(syncJobsListData));
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool deleteSyncJob(string name) {
    bool ret = UltraSyncWrapperPINVOKE.CSyncJobList_deleteSyncJob(swigCPtr, name);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
