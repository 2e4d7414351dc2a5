/// <summary>
/// Progress stages numbered from 0 in declaration order; USLibProgressCallback passes them across
/// the native boundary as int.
/// </summary>
public enum FtProgress {
  SendingRequest,
  RequestSent,
  ReceivingRequest,
  RequestReceived,
  SendingResponse,
  ResponseSent,
  ReceivingResponse,
  ResponseReceived,
  SendingFile,
  FileSendStatus,
  ReceivingFile,
  FileReceiveStatus,
  SyncingFile,
  FileSyncStatus,
  MovingFile,
  FileMoveStatus,
  DeletingFile,
  FileDeleteStatus,
  CancellingOperation,
  FileSent
}
