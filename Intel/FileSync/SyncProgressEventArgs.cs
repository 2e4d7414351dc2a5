namespace Intel.FileSync
{
    using System;

    /// <summary>
    /// Progress of a running sync: the preview entry being copied.
    /// </summary>
    public class SyncProgressEventArgs : EventArgs
    {
        public SyncProgressEventArgs(SyncJobDetail detail, bool isComplete)
        {
            this.Detail = detail;
            this.IsComplete = isComplete;
        }

        public SyncJobDetail Detail { get; private set; }

        /// <summary>
        /// True once this entry is done.
        /// </summary>
        public bool IsComplete { get; private set; }
    }
}
