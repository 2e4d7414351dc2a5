/*
 * Wraps a native registration record behind a managed object. Each string property forwards its
 * get or set to a matching native accessor in UltraSyncWrapperPINVOKE. Right after that call, the
 * property checks whether the native side left an exception pending and throws it. The object
 * holds only a pointer to native memory and a flag saying whether it must free that memory.
 * Instances made with the public constructor own their record and free it once, through Dispose or
 * the finalizer. UltrasyncLib.Register hands the record to native code through getCPtr.
 */
using System;
using System.Runtime.InteropServices;

public class RegistrationData : IDisposable {
  /// <summary>
  /// Native pointer paired with this wrapper. HandleRef keeps the wrapper from being collected
  /// while a native call that uses it is still running. Dispose replaces it with a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must free the native record. Dispose clears it before deleting, so
  /// the record is freed at most once.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer. With cMemoryOwn false, Dispose only drops the pointer and
  /// never deletes the record.
  /// </summary>
  internal RegistrationData(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns the handle to pass to native calls. A null wrapper becomes a zero pointer instead of
  /// throwing, so native code receives a null record.
  /// </summary>
  internal static HandleRef getCPtr(RegistrationData obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Frees an owned record if Dispose was never called. Once Dispose has run, SuppressFinalize
  /// stops this from running again.
  /// </summary>
  ~RegistrationData() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking the instance keeps two concurrent Dispose calls from both reaching the native
    // delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the delete, so a repeated call can never free the record a second time.
          swigCMemOwn = false;
          UltraSyncWrapperPINVOKE.delete_RegistrationData(swigCPtr);
        }
        // Zeroing the handle turns later Dispose calls into no-ops. Property accesses after this
        // point pass a null pointer to native code.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even for non-owning or already disposed wrappers, so the finalizer never repeats the
      // work.
      GC.SuppressFinalize(this);
    }
  }

  public string firstName {
    set {
      UltraSyncWrapperPINVOKE.RegistrationData_firstName_set(swigCPtr, value);
      // If the native setter left an exception pending, it is retrieved and thrown here, so the
      // setter fails instead of returning quietly.
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.RegistrationData_firstName_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same forwarding and error check as firstName. Every string property below repeats this pattern
  /// with its own pair of native accessors.
  /// </summary>
  public string middleInitial {
    set {
      UltraSyncWrapperPINVOKE.RegistrationData_middleInitial_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.RegistrationData_middleInitial_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string lastName {
    set {
      UltraSyncWrapperPINVOKE.RegistrationData_lastName_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.RegistrationData_lastName_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string address1 {
    set {
      UltraSyncWrapperPINVOKE.RegistrationData_address1_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.RegistrationData_address1_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string address2 {
    set {
      UltraSyncWrapperPINVOKE.RegistrationData_address2_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.RegistrationData_address2_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string city {
    set {
      UltraSyncWrapperPINVOKE.RegistrationData_city_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.RegistrationData_city_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string state {
    set {
      UltraSyncWrapperPINVOKE.RegistrationData_state_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.RegistrationData_state_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string zipcode {
    set {
      UltraSyncWrapperPINVOKE.RegistrationData_zipcode_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.RegistrationData_zipcode_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string country {
    set {
      UltraSyncWrapperPINVOKE.RegistrationData_country_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.RegistrationData_country_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string phoneNumber {
    set {
      UltraSyncWrapperPINVOKE.RegistrationData_phoneNumber_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.RegistrationData_phoneNumber_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string emailAddress {
    set {
      UltraSyncWrapperPINVOKE.RegistrationData_emailAddress_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.RegistrationData_emailAddress_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string serialNumber {
    set {
      UltraSyncWrapperPINVOKE.RegistrationData_serialNumber_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.RegistrationData_serialNumber_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string proxyUser {
    set {
      UltraSyncWrapperPINVOKE.RegistrationData_proxyUser_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.RegistrationData_proxyUser_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Stored in the native record like the other fields and read back as a plain string through the
  /// same get and set pattern.
  /// </summary>
  public string proxyPassword {
    set {
      UltraSyncWrapperPINVOKE.RegistrationData_proxyPassword_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.RegistrationData_proxyPassword_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a fresh native record and passes true for ownership, so this wrapper frees it on
  /// Dispose or finalization.
  /// </summary>
  public RegistrationData() : this(UltraSyncWrapperPINVOKE.new_RegistrationData(), true) {
  }

}
