/*
 * Wraps a native transfer-description object in a managed class, and each property getter and
 * setter forwards to a matching UltraSyncWrapperPINVOKE function along with the stored handle. The
 * public constructors build the native object through one of five factory functions and take
 * ownership of it. The internal constructor wraps an existing pointer with whatever ownership the
 * caller states. Dispose, called directly or from the finalizer, deletes an owned native object
 * once and then zeroes the handle, so any later property call passes a zero pointer. The string
 * accessors and the constructors check for an exception queued by the native layer and rethrow it
 * as a managed exception.
 */
using System;
using System.Runtime.InteropServices;

public class FtTransferInfo : IDisposable {
	/// <summary>
	/// A HandleRef keeps this wrapper reachable for the length of each native call, so the
	/// finalizer cannot run and delete the native object while a call is still using it.
	/// </summary>
	private HandleRef swigCPtr;
	/// <summary>
	/// True when this wrapper must delete the native object. Dispose clears it before the delete
	/// call, so a second Dispose cannot delete the object twice.
	/// </summary>
	protected bool swigCMemOwn;

	internal FtTransferInfo(IntPtr cPtr, bool cMemoryOwn) {
		swigCMemOwn = cMemoryOwn;
		swigCPtr = new HandleRef(this, cPtr);
	}

	/// <summary>
	/// Lets other wrapper code hand an instance to native functions; a null instance maps to a zero
	/// pointer instead of throwing.
	/// </summary>
	internal static HandleRef getCPtr(FtTransferInfo obj) {
		return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	}

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~FtTransferInfo() {
    Dispose();
  }

  /// <summary>
  /// The lock makes concurrent Dispose calls take turns. A wrapper that does not own its pointer
  /// only forgets it. SuppressFinalize runs even when the handle is already zero, so repeated calls
  /// are harmless.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          UltraSyncWrapperPINVOKE.delete_FtTransferInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public string localPath {
    set {
      UltraSyncWrapperPINVOKE.FtTransferInfo_localPath_set(swigCPtr, value);
      // The native setter may record an exception instead of unwinding the stack. Checking right
      // after the call turns a failed assignment into a managed exception at this point.
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.FtTransferInfo_localPath_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string remotePath {
    set {
      UltraSyncWrapperPINVOKE.FtTransferInfo_remotePath_set(swigCPtr, value);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = UltraSyncWrapperPINVOKE.FtTransferInfo_remotePath_get(swigCPtr);
      if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public FtStatus localStatus {
    set {
      // Enums cross the boundary as int, so FtStatus must keep the same numbering as the native
      // side. The cast back in the getter does no range check.
      UltraSyncWrapperPINVOKE.FtTransferInfo_localStatus_set(swigCPtr, (int)value);
    } 
    get {
      FtStatus ret = (FtStatus)UltraSyncWrapperPINVOKE.FtTransferInfo_localStatus_get(swigCPtr);
      return ret;
    } 
  }

  public FtStatus remoteStatus {
    set {
      UltraSyncWrapperPINVOKE.FtTransferInfo_remoteStatus_set(swigCPtr, (int)value);
    } 
    get {
      FtStatus ret = (FtStatus)UltraSyncWrapperPINVOKE.FtTransferInfo_remoteStatus_get(swigCPtr);
      return ret;
    } 
  }

  public bool bFolder {
    set {
      UltraSyncWrapperPINVOKE.FtTransferInfo_bFolder_set(swigCPtr, value);
    } 
    get {
      bool ret = UltraSyncWrapperPINVOKE.FtTransferInfo_bFolder_get(swigCPtr);
      return ret;
    } 
  }

  public bool bAttributesOnly {
    set {
      UltraSyncWrapperPINVOKE.FtTransferInfo_bAttributesOnly_set(swigCPtr, value);
    } 
    get {
      bool ret = UltraSyncWrapperPINVOKE.FtTransferInfo_bAttributesOnly_get(swigCPtr);
      return ret;
    } 
  }

  public bool bSpeedSync {
    set {
      UltraSyncWrapperPINVOKE.FtTransferInfo_bSpeedSync_set(swigCPtr, value);
    } 
    get {
      bool ret = UltraSyncWrapperPINVOKE.FtTransferInfo_bSpeedSync_get(swigCPtr);
      return ret;
    } 
  }

  public bool bAllowCompression {
    set {
      UltraSyncWrapperPINVOKE.FtTransferInfo_bAllowCompression_set(swigCPtr, value);
    } 
    get {
      bool ret = UltraSyncWrapperPINVOKE.FtTransferInfo_bAllowCompression_get(swigCPtr);
      return ret;
    } 
  }

  public bool bRemote {
    set {
      UltraSyncWrapperPINVOKE.FtTransferInfo_bRemote_set(swigCPtr, value);
    } 
    get {
      bool ret = UltraSyncWrapperPINVOKE.FtTransferInfo_bRemote_get(swigCPtr);
      return ret;
    } 
  }

  public bool bMove {
    set {
      UltraSyncWrapperPINVOKE.FtTransferInfo_bMove_set(swigCPtr, value);
    } 
    get {
      bool ret = UltraSyncWrapperPINVOKE.FtTransferInfo_bMove_get(swigCPtr);
      return ret;
    } 
  }

  public bool bOverwrite {
    set {
      UltraSyncWrapperPINVOKE.FtTransferInfo_bOverwrite_set(swigCPtr, value);
    } 
    get {
      bool ret = UltraSyncWrapperPINVOKE.FtTransferInfo_bOverwrite_get(swigCPtr);
      return ret;
    } 
  }

  public bool bContinueOnError {
    set {
      UltraSyncWrapperPINVOKE.FtTransferInfo_bContinueOnError_set(swigCPtr, value);
    } 
    get {
      bool ret = UltraSyncWrapperPINVOKE.FtTransferInfo_bContinueOnError_get(swigCPtr);
      return ret;
    } 
  }

  public bool bRenameOriginal {
    set {
      UltraSyncWrapperPINVOKE.FtTransferInfo_bRenameOriginal_set(swigCPtr, value);
    } 
    get {
      bool ret = UltraSyncWrapperPINVOKE.FtTransferInfo_bRenameOriginal_get(swigCPtr);
      return ret;
    } 
  }

  public TransferType m_type {
    set {
      UltraSyncWrapperPINVOKE.FtTransferInfo_m_type_set(swigCPtr, (int)value);
    } 
    get {
      TransferType ret = (TransferType)UltraSyncWrapperPINVOKE.FtTransferInfo_m_type_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// With no explicit values, Get is 0 and List is 5. Reordering these members changes the int that
  /// m_type sends to native code and how the int it reads back is interpreted.
  /// </summary>
  public enum TransferType {
    Get,
    Put,
    Delete,
    CopyMove,
    Skip,
    List
  }

  public ConflictType m_conflictType {
    set {
      UltraSyncWrapperPINVOKE.FtTransferInfo_m_conflictType_set(swigCPtr, (int)value);
    } 
    get {
      ConflictType ret = (ConflictType)UltraSyncWrapperPINVOKE.FtTransferInfo_m_conflictType_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// NoConflict is 0 and KnownFileRightOlder is 8. The m_conflictType casts depend on this order
  /// staying aligned with the native values.
  /// </summary>
  public enum ConflictType {
    NoConflict,
    BothChangedLeftNewer,
    BothChangedRightNewer,
    NewFileLeftNewer,
    NewFileRightNewer,
    KnownFileLeftNewer,
    KnownFileRightNewer,
    KnownFileLeftOlder,
    KnownFileRightOlder
  }

  public uint m_conflictIndex {
    set {
      UltraSyncWrapperPINVOKE.FtTransferInfo_m_conflictIndex_set(swigCPtr, value);
    } 
    get {
      uint ret = UltraSyncWrapperPINVOKE.FtTransferInfo_m_conflictIndex_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Each constructor calls a separate factory function, and the shorter overloads send fewer
  /// trailing arguments. Every one of them produces an owned object, and a queued native exception
  /// is rethrown only after the wrapper has been built around the returned pointer.
  /// </summary>
  public FtTransferInfo(string lPath, string rPath, TransferType type, bool bSync, bool bCompress, bool bContinue) : this(UltraSyncWrapperPINVOKE.new_FtTransferInfo__SWIG_0(lPath, rPath, (int)type, bSync, bCompress, bContinue), true) {
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
  }

  public FtTransferInfo(string lPath, string rPath, TransferType type, bool bSync, bool bCompress) : this(UltraSyncWrapperPINVOKE.new_FtTransferInfo__SWIG_1(lPath, rPath, (int)type, bSync, bCompress), true) {
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
  }

  public FtTransferInfo(string lPath, string rPath, TransferType type, bool bSync) : this(UltraSyncWrapperPINVOKE.new_FtTransferInfo__SWIG_2(lPath, rPath, (int)type, bSync), true) {
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
  }

  public FtTransferInfo(string lPath, string rPath, TransferType type) : this(UltraSyncWrapperPINVOKE.new_FtTransferInfo__SWIG_3(lPath, rPath, (int)type), true) {
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
  }

  public FtTransferInfo(string lPath, string rPath) : this(UltraSyncWrapperPINVOKE.new_FtTransferInfo__SWIG_4(lPath, rPath), true) {
    if (UltraSyncWrapperPINVOKE.SWIGPendingException.Pending) throw UltraSyncWrapperPINVOKE.SWIGPendingException.Retrieve();
  }

}
