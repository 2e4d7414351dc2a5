namespace Intel.FileSync
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The connected computer offers its briefcases; handlers choose the local folder of each item
    /// (BriefcaseItem.LocalPath) and set ContinueSync to go on.
    /// </summary>
    public class NegotiateFoldersEventArgs : EventArgs
    {
        public NegotiateFoldersEventArgs(SlaveSyncJob syncJob, List<Briefcase> remoteBriefcases)
        {
            this.SyncJob = syncJob;
            this.RemoteBriefcases = remoteBriefcases;
        }

        public SlaveSyncJob SyncJob { get; private set; }

        public List<Briefcase> RemoteBriefcases { get; private set; }

        public bool ContinueSync { get; set; }
    }
}
