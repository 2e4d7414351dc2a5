namespace Intel.FileSync
{
    using System;
    using System.Collections.Generic;
    using UltraSyncIIWrap;

    /// <summary>
    /// A sync job: the briefcases synced with one computer. A session previews the files to copy
    /// (Preview), copies them (StartSync) or stops (CancelSync); these block, and raise their events
    /// on the calling thread, so callers run them off the UI thread.
    /// </summary>
    public abstract class SyncJob
    {
        public event EventHandler<SyncProgressEventArgs> ProgressChanged;
        public event EventHandler SyncCompleted;

        internal readonly SyncManager Manager;
        internal readonly CSyncJob Native;
        private readonly bool hub;
        private bool previewed;

        internal SyncJob(SyncManager manager, CSyncJob native, bool hub)
        {
            this.Manager = manager;
            this.Native = native;
            this.hub = hub;
        }

        public string Name
        {
            get { return this.Native.getName(); }
        }

        /// <summary>
        /// A snapshot: callers may remove briefcases while enumerating it.
        /// </summary>
        public IEnumerable<Briefcase> Briefcases
        {
            get
            {
                List<Briefcase> result = new List<Briefcase>();
                uint count = this.Native.getNumberOfBriefcases();
                for (uint i = 0; i < count; i++)
                {
                    Briefcase briefcase = this.Manager.GetBriefcase(this.Native.getBriefcaseName(i), this.hub);
                    if (briefcase != null)
                    {
                        result.Add(briefcase);
                    }
                }
                return result;
            }
        }

        public void AddBriefcase(Briefcase briefcase)
        {
            this.Native.addBriefcaseName(briefcase.Name);
            this.Native.WriteSyncJob();
        }

        public void RemoveBriefcase(Briefcase briefcase)
        {
            this.Native.removeBriefcaseName(briefcase.Name);
            this.Native.WriteSyncJob();
        }

        /// <summary>
        /// The files and folders the session will copy, skip or leave in conflict.
        /// </summary>
        public IList<SyncJobDetail> Preview()
        {
            this.BeginSession();
            this.previewed = true;

            List<SyncJobDetail> details = new List<SyncJobDetail>();
            foreach (TransferListType list in Enum.GetValues(typeof(TransferListType)))
            {
                FtTransferInfo info;
                for (uint i = 0; (info = this.Manager.Lib.getTransferListEntry((int)list, i)) != null; i++)
                {
                    details.Add(new SyncJobDetail(info, list));
                }
            }
            this.Manager.Details = details;
            return details;
        }

        /// <summary>
        /// Copies what the preview listed; false when a copy failed or the sync was cancelled.
        /// </summary>
        public bool StartSync()
        {
            this.previewed = false;
            bool result = this.Manager.Lib.performSync();
            this.EndSession();
            this.OnSyncCompleted();
            return result;
        }

        public void CancelSync()
        {
            this.Manager.Lib.cancelSync(this.Name);
            // A session cancelled at its preview (nothing copying) ends here; a copy ends it in StartSync.
            if (this.previewed)
            {
                this.previewed = false;
                this.EndSession();
            }
        }

        /// <summary>
        /// A slave's session is driven by the computer that connected to it.
        /// </summary>
        protected virtual void BeginSession()
        {
        }

        protected virtual void EndSession()
        {
        }

        internal void OnSyncCompleted()
        {
            EventHandler handler = this.SyncCompleted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void OnProgressChanged(SyncProgressEventArgs args)
        {
            EventHandler<SyncProgressEventArgs> handler = this.ProgressChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
