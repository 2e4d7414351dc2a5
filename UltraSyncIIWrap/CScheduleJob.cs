/*
 * Wraps a native schedule job whose settings (on/off state, schedule type, run days, date, time
 * and day of month) are each passed to or read from their own P/Invoke entry point. The public
 * constructor creates the native job from a name and owns it, so Dispose or the finalizer deletes
 * it. The internal constructor can instead wrap a pointer it does not own. saveScheduleJob and
 * setDayofMonth return the native bool result.
 */
using System;
using System.Runtime.InteropServices;

public class CScheduleJob : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CScheduleJob(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CScheduleJob obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CScheduleJob() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UltraSyncWrapperPINVOKE.delete_CScheduleJob(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The name goes to native creation. Any exception the native side recorded during creation is
  /// rethrown only after the wrapper fields have been set by the chained constructor.
  /// </summary>
  public CScheduleJob(string jobName) : this(UltraSyncWrapperPINVOKE.new_CScheduleJob(jobName), true) {
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setScheduleState(bool bSet) {
    UltraSyncWrapperPINVOKE.CScheduleJob_setScheduleState(swigCPtr, bSet);
  }

  public bool getScheduleState() {
    bool ret = UltraSyncWrapperPINVOKE.CScheduleJob_getScheduleState(swigCPtr);
    return ret;
  }

  public void setTypeOfSchedule(SCHEDULETYPE scheduleType) {
    UltraSyncWrapperPINVOKE.CScheduleJob_setTypeOfSchedule(swigCPtr, (int)scheduleType);
  }

  public SCHEDULETYPE getTypeOfSchedule() {
    // The native int is cast back without validation, so a value outside SCHEDULETYPE gives an
    // undefined enum value rather than an exception.
    SCHEDULETYPE ret = (SCHEDULETYPE)UltraSyncWrapperPINVOKE.CScheduleJob_getTypeOfSchedule(swigCPtr);
    return ret;
  }

  public void setDaysToRun(SCHEDULEDAYS days) {
    UltraSyncWrapperPINVOKE.CScheduleJob_setDaysToRun(swigCPtr, (int)days);
  }

  public SCHEDULEDAYS getDaysToRun() {
    SCHEDULEDAYS ret = (SCHEDULEDAYS)UltraSyncWrapperPINVOKE.CScheduleJob_getDaysToRun(swigCPtr);
    return ret;
  }

  public void setDate(ulong date) {
    UltraSyncWrapperPINVOKE.CScheduleJob_setDate(swigCPtr, date);
  }

  public ulong getDate() {
    ulong ret = UltraSyncWrapperPINVOKE.CScheduleJob_getDate(swigCPtr);
    return ret;
  }

  public void setTime(ulong time) {
    UltraSyncWrapperPINVOKE.CScheduleJob_setTime(swigCPtr, time);
  }

  public ulong getTime() {
    ulong ret = UltraSyncWrapperPINVOKE.CScheduleJob_getTime(swigCPtr);
    return ret;
  }

  public bool saveScheduleJob() {
    bool ret = UltraSyncWrapperPINVOKE.CScheduleJob_saveScheduleJob(swigCPtr);
    return ret;
  }

  public bool setDayofMonth(uint dayOfMonth) {
    bool ret = UltraSyncWrapperPINVOKE.CScheduleJob_setDayofMonth(swigCPtr, dayOfMonth);
    return ret;
  }

}
