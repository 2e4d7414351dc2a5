/// <summary>
/// Status codes carried as int through USLibProgressCallback.progressCallback; Success is 0, while
/// ImpersonationFailed, None, CancelAll and ProtocolError are negative.
/// </summary>
public enum FtStatus {
  Success = 0,
  FileNotFound = 2,
  PathNotFound = 3,
  AccessDenied = 5,
  InsufficientMemory = 8,
  NoMoreFiles = 18,
  GenericError = 31,
  FileInUse = 32,
  FileExists = 80,
  InvalidParameter = 87,
  DiskFull = 112,
  Busy = 170,
  AlreadyExists = 183,
  Cancelled = 1223,
  ErrorNotAuthenticated = 1244,
  CommunicationError = 10057,
  ImpersonationFailed = -2146893045,
  None = -3,
  CancelAll = -2,
  ProtocolError = -1
}
