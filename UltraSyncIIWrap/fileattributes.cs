/*
 * Wraps a native file-attributes record. The parameterless constructor creates and owns a new
 * native instance, and each property reads or writes one field through UltraSyncWrapperPINVOKE
 * using the stored handle. The size and the three timestamps are exposed as opaque
 * SWIGTYPE_p_uint64_t pointer wrappers rather than numbers, so this class gives no direct numeric
 * access to them. Disposal follows the owned-pointer pattern: an owned native object is deleted
 * once, then the handle is zeroed.
 */
using System;
using UltraSyncIIWrap;
using System.Runtime.InteropServices;

public class fileattributes : IDisposable {
	private HandleRef swigCPtr;
	/// <summary>
	/// Only a wrapper built with ownership set to true deletes the native record on Dispose.
	/// </summary>
	protected bool swigCMemOwn;

	internal fileattributes(IntPtr cPtr, bool cMemoryOwn) {
		swigCMemOwn = cMemoryOwn;
		swigCPtr = new HandleRef(this, cPtr);
	}

	internal static HandleRef getCPtr(fileattributes obj) {
		return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	}

  ~fileattributes() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock makes concurrent Dispose calls take turns, and clearing the ownership flag before
    // the delete stops a second call from freeing the record again.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UltraSyncWrapperPINVOKE.delete_fileattributes(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Passing true makes this wrapper responsible for deleting the new native instance.
  /// </summary>
  public fileattributes() : this(UltraSyncWrapperPINVOKE.new_fileattributes(), true) {
  }

  public fsType filetype {
    set {
      // The value is sent as int, and the getter casts the returned int back to fsType without any
      // range check.
      UltraSyncWrapperPINVOKE.fileattributes_filetype_set(swigCPtr, (int)value);
    } 
    get {
      fsType ret = (fsType)UltraSyncWrapperPINVOKE.fileattributes_filetype_get(swigCPtr);
      return ret;
    } 
  }

  public uint attrs {
    set {
      UltraSyncWrapperPINVOKE.fileattributes_attrs_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.fileattributes_attrs_get(swigCPtr);
      return ret;
    } 
  }

  public uint tuplePerms {
    set {
      UltraSyncWrapperPINVOKE.fileattributes_tuplePerms_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.fileattributes_tuplePerms_get(swigCPtr);
      return ret;
    } 
  }

  public SWIGTYPE_p_uint64_t sizeOrig {
    set {
      // The setter passes the handle held by the value rather than a number. Any native exception
      // recorded during the call is rethrown straight afterwards.
      UltraSyncWrapperPINVOKE.fileattributes_sizeOrig_set(swigCPtr, SWIGTYPE_p_uint64_t.getCPtr(value));
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Every read builds a new wrapper around the returned pointer, so two reads give two
      // distinct objects.
      SWIGTYPE_p_uint64_t ret = new SWIGTYPE_p_uint64_t(UltraSyncWrapperPINVOKE.fileattributes_sizeOrig_get(swigCPtr), true);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_uint64_t ftCreationTime {
    set {
      UltraSyncWrapperPINVOKE.fileattributes_ftCreationTime_set(swigCPtr, SWIGTYPE_p_uint64_t.getCPtr(value));
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_uint64_t ret = new SWIGTYPE_p_uint64_t(UltraSyncWrapperPINVOKE.fileattributes_ftCreationTime_get(swigCPtr), true);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_uint64_t ftLastAccessTime {
    set {
      UltraSyncWrapperPINVOKE.fileattributes_ftLastAccessTime_set(swigCPtr, SWIGTYPE_p_uint64_t.getCPtr(value));
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_uint64_t ret = new SWIGTYPE_p_uint64_t(UltraSyncWrapperPINVOKE.fileattributes_ftLastAccessTime_get(swigCPtr), true);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_uint64_t ftLastWriteTime {
    set {
      UltraSyncWrapperPINVOKE.fileattributes_ftLastWriteTime_set(swigCPtr, SWIGTYPE_p_uint64_t.getCPtr(value));
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_uint64_t ret = new SWIGTYPE_p_uint64_t(UltraSyncWrapperPINVOKE.fileattributes_ftLastWriteTime_get(swigCPtr), true);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Unlike the 64-bit fields above, this unsigned 32-bit value crosses the boundary directly as a
  /// number.
  /// </summary>
  public uint ulCrc {
    set {
      UltraSyncWrapperPINVOKE.fileattributes_ulCrc_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.fileattributes_ulCrc_get(swigCPtr);
      return ret;
    } 
  }

}
