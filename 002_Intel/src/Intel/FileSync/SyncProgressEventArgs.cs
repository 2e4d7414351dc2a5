namespace Intel.FileSync
{
    using System;

    /// <summary>
    /// Progress of a running sync: the preview entry being copied and the bytes done so far.
    /// </summary>
    public class SyncProgressEventArgs : EventArgs
    {
        public SyncProgressEventArgs(SyncJobDetail detail, ulong bytesTransferred, bool isComplete)
        {
            this.Detail = detail;
            this.BytesTransferred = bytesTransferred;
            this.IsComplete = isComplete;
        }

        public SyncJobDetail Detail { get; private set; }

        public ulong BytesTransferred { get; private set; }

        /// <summary>
        /// True once this entry is done.
        /// </summary>
        public bool IsComplete { get; private set; }
    }
}
