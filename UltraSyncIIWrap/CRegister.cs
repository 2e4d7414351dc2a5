/*
 * Wraps a native registration object. The public constructor creates and owns a new native
 * instance. GetRegistrationInfo and SetRegistrationInfo exchange data through the pointer of a
 * RegistrationData wrapper. IsRegistered, SendRegistration and GetReturnedSerialNumber call the
 * same native object and return its answers without a pending-exception check.
 */
using System;
using System.Runtime.InteropServices;

public class CRegister : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CRegister(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CRegister obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CRegister() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UltraSyncWrapperPINVOKE.delete_CRegister(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates the native object and takes ownership of it, so Dispose deletes it.
  /// </summary>
  public CRegister() : this(UltraSyncWrapperPINVOKE.new_CRegister(), true) {
  }

  /// <summary>
  /// A null registrationData is passed as a zero pointer rather than rejected here; a pending
  /// native exception is rethrown after the call.
  /// </summary>
  public bool GetRegistrationInfo(RegistrationData registrationData) {
    bool ret = UltraSyncWrapperPINVOKE.CRegister_GetRegistrationInfo(swigCPtr, RegistrationData.getCPtr(registrationData));
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool SetRegistrationInfo(RegistrationData registrationData) {
    bool ret = UltraSyncWrapperPINVOKE.CRegister_SetRegistrationInfo(swigCPtr, RegistrationData.getCPtr(registrationData));
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool IsRegistered() {
    bool ret = UltraSyncWrapperPINVOKE.CRegister_IsRegistered(swigCPtr);
    return ret;
  }

  public RegistrationResult SendRegistration() {
    // The native int is cast to RegistrationResult without a check, so an unlisted number comes
    // back as an unnamed enum value.
    RegistrationResult ret = (RegistrationResult)UltraSyncWrapperPINVOKE.CRegister_SendRegistration(swigCPtr);
    return ret;
  }

  public string GetReturnedSerialNumber() {
    string ret = UltraSyncWrapperPINVOKE.CRegister_GetReturnedSerialNumber(swigCPtr);
    return ret;
  }

}
