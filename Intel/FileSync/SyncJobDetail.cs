/*
 * Turns one engine transfer entry into a read-only record. The paths and the folder flag are
 * copied, and the transfer list the entry came from decides the Operation.
 */
namespace Intel.FileSync
{
    using UltraSyncIIWrap;

    /// <summary>
    /// One file or folder of a sync preview.
    /// </summary>
    public class SyncJobDetail
    {
        internal SyncJobDetail(FtTransferInfo info, TransferListType list)
        {
            this.LocalPath = info.localPath;
            this.RemotePath = info.remotePath;
            this.IsFolder = info.bFolder;
            // Both delete lists give Delete, and the skip and conflict lists give their own
            // operations. Any other list gives Copy. For example, an entry from ConflictList
            // becomes Conflict.
            switch (list)
            {
                case TransferListType.LeftDeleteList:
                case TransferListType.RightDeleteList:
                    this.Operation = SyncOperation.Delete;
                    break;
                case TransferListType.SkipList:
                    this.Operation = SyncOperation.Skip;
                    break;
                case TransferListType.ConflictList:
                    this.Operation = SyncOperation.Conflict;
                    break;
                default:
                    this.Operation = SyncOperation.Copy;
                    break;
            }
        }

        public string LocalPath { get; private set; }

        public string RemotePath { get; private set; }

        public bool IsFolder { get; private set; }

        public SyncOperation Operation { get; private set; }
    }
}
