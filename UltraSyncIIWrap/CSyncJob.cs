/*
 * Wraps a native sync job behind a handle. Conflict resolution, sync direction, file types,
 * advanced attributes and briefcase names are each read or changed through a native call on that
 * handle, and ReadSyncJob and WriteSyncJob also pass the handle on and return the native bool.
 * Dispose deletes the native object only when this wrapper owns it, then zeroes the handle, so
 * later Dispose or finalizer runs do nothing.
 */
using System;
using System.Runtime.InteropServices;

public class CSyncJob : IDisposable {
  /// <summary>
  /// Pointer to the native object, paired with this wrapper so the wrapper stays reachable during a
  /// native call that receives it. It is zeroed once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper must delete the native object. It is cleared before the delete so
  /// a repeat call cannot delete twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal CSyncJob(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSyncJob obj) {
    // A null wrapper becomes a zero handle, so null can be passed through to native parameters.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CSyncJob() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock keeps Dispose and the finalizer from racing, and the zero-handle test makes a
    // second call a no-op.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UltraSyncWrapperPINVOKE.delete_CSyncJob(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual bool ReadSyncJob() {
    bool ret = UltraSyncWrapperPINVOKE.CSyncJob_ReadSyncJob(swigCPtr);
    return ret;
  }

  public virtual bool WriteSyncJob() {
    bool ret = UltraSyncWrapperPINVOKE.CSyncJob_WriteSyncJob(swigCPtr);
    return ret;
  }

  public virtual bool setConflictResolution(CONFLICTRESOLUTION resolution) {
    // The enum crosses as its int value. The getter casts the int back, so an undefined number
    // returns as an unnamed enum value instead of failing.
    bool ret = UltraSyncWrapperPINVOKE.CSyncJob_setConflictResolution(swigCPtr, (int)resolution);
    return ret;
  }

  public virtual CONFLICTRESOLUTION getConflictResolution() {
    CONFLICTRESOLUTION ret = (CONFLICTRESOLUTION)UltraSyncWrapperPINVOKE.CSyncJob_getConflictResolution(swigCPtr);
    return ret;
  }

  public virtual bool setSyncDirection(SYNCDIRECTION syncDirection) {
    bool ret = UltraSyncWrapperPINVOKE.CSyncJob_setSyncDirection(swigCPtr, (int)syncDirection);
    return ret;
  }

  public virtual SYNCDIRECTION getSyncDirection() {
    SYNCDIRECTION ret = (SYNCDIRECTION)UltraSyncWrapperPINVOKE.CSyncJob_getSyncDirection(swigCPtr);
    return ret;
  }

  public virtual bool setFilesTypes(string filesTypes) {
    bool ret = UltraSyncWrapperPINVOKE.CSyncJob_setFilesTypes(swigCPtr, filesTypes);
    // Only the string-taking calls check for a pending native exception and rethrow it before
    // returning the result.
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string getFilesTypes() {
    string ret = UltraSyncWrapperPINVOKE.CSyncJob_getFilesTypes(swigCPtr);
    return ret;
  }

  public virtual bool setAdvancedAttributes(SYNCADVANCED advanced) {
    bool ret = UltraSyncWrapperPINVOKE.CSyncJob_setAdvancedAttributes(swigCPtr, (int)advanced);
    return ret;
  }

  public virtual SYNCADVANCED getAdvancedAttributes() {
    SYNCADVANCED ret = (SYNCADVANCED)UltraSyncWrapperPINVOKE.CSyncJob_getAdvancedAttributes(swigCPtr);
    return ret;
  }

  public virtual uint getNumberOfBriefcases() {
    uint ret = UltraSyncWrapperPINVOKE.CSyncJob_getNumberOfBriefcases(swigCPtr);
    return ret;
  }

  public virtual string getBriefcaseName(uint index) {
    string ret = UltraSyncWrapperPINVOKE.CSyncJob_getBriefcaseName(swigCPtr, index);
    return ret;
  }

  public virtual bool addBriefcaseName(string briefcaseName) {
    bool ret = UltraSyncWrapperPINVOKE.CSyncJob_addBriefcaseName(swigCPtr, briefcaseName);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool removeBriefcaseName(string briefcaseName) {
    bool ret = UltraSyncWrapperPINVOKE.CSyncJob_removeBriefcaseName(swigCPtr, briefcaseName);
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string getName() {
    string ret = UltraSyncWrapperPINVOKE.CSyncJob_getName(swigCPtr);
    return ret;
  }

}
