/*
 * Specialises CSyncJobList with its own read and write entry points by holding two pointers. The
 * base keeps the upcast pointer for inherited methods, while this class keeps the original pointer
 * for its overrides and for deletion.
 */
using System;
using System.Runtime.InteropServices;

public class CSyncJobListCsv : CSyncJobList {
  private HandleRef swigCPtr;

  internal CSyncJobListCsv(IntPtr cPtr, bool cMemoryOwn) : base(UltraSyncWrapperPINVOKE.CSyncJobListCsv_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSyncJobListCsv obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CSyncJobListCsv() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Clearing the shared flag here means base.Dispose only zeroes its own handle and does not
        // delete the object a second time.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UltraSyncWrapperPINVOKE.delete_CSyncJobListCsv(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool ReadSyncJobList() {
    bool ret = UltraSyncWrapperPINVOKE.CSyncJobListCsv_ReadSyncJobList(swigCPtr);
    return ret;
  }

  public override bool WriteSyncJobList() {
    bool ret = UltraSyncWrapperPINVOKE.CSyncJobListCsv_WriteSyncJobList(swigCPtr);
    return ret;
  }

}
