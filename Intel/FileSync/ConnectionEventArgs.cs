namespace Intel.FileSync
{
    using System;

    /// <summary>
    /// A remote computer connects to start a sync; handlers set AcceptConnection to let it in.
    /// </summary>
    public class ConnectionEventArgs : EventArgs
    {
        public ConnectionEventArgs(SlaveSyncJob syncJob)
        {
            this.SyncJob = syncJob;
        }

        public SlaveSyncJob SyncJob { get; private set; }

        public bool AcceptConnection { get; set; }
    }
}
