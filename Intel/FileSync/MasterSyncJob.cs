/*
 * Master side of a sync job, the side this computer drives. SyncManager.GetSyncJob creates it. The
 * base class's Preview calls BeginSession, which makes the job the manager's ActiveJob, connects
 * and starts the sync. StartSync or CancelSync then calls EndSession, which disconnects. Both
 * settings write the native job as soon as they are set. The manager's login prompt reaches the
 * Authenticate handlers through OnAuthenticate.
 */
namespace Intel.FileSync
{
    using System;

    /// <summary>
    /// The job this computer runs with a device: it connects, offers its briefcases and drives the sync.
    /// </summary>
    public class MasterSyncJob : SyncJob
    {
        public event EventHandler<AuthenticationPromptEventArgs> Authenticate;

        /// <summary>
        /// true puts the job on the hub side, so its Briefcases are looked up among the hub
        /// briefcases.
        /// </summary>
        internal MasterSyncJob(SyncManager manager, CSyncJob native) : base(manager, native, true)
        {
        }

        public SyncDirection SyncDirection
        {
            get { return (SyncDirection)this.Native.getSyncDirection(); }
            set
            {
                this.Native.setSyncDirection((SYNCDIRECTION)value);
                this.Native.WriteSyncJob();
            }
        }

        public SyncConflictResolution ConflictResolution
        {
            get { return (SyncConflictResolution)this.Native.getConflictResolution(); }
            set
            {
                this.Native.setConflictResolution((CONFLICTRESOLUTION)value);
                this.Native.WriteSyncJob();
            }
        }

        /// <summary>
        /// Connects to the device (the Authenticate handlers supply the login) and compares the folders.
        /// </summary>
        protected override void BeginSession()
        {
            // Set before connecting, so the engine's prompt and progress callbacks, which look up
            // ActiveJob, reach this job.
            this.Manager.ActiveJob = this;
            if (!this.Manager.Lib.MakeConnectionToRemote(this.Name))
            {
                throw new InvalidOperationException("Could not connect to " + this.Name + ": " + this.Manager.Lib.GetErrorStatus());
            }
            if (!this.Manager.Lib.initializeSync(this.Name))
            {
                // The status is captured first. The connection is then dropped, so a failed start
                // does not leave it open.
                UltrasyncLib.UltrasyncLibStatus status = this.Manager.Lib.GetErrorStatus();
                this.Manager.Lib.DisconnectFromRemote();
                throw new InvalidOperationException("Could not start the sync with " + this.Name + ": " + status);
            }
        }

        protected override void EndSession()
        {
            this.Manager.Lib.DisconnectFromRemote();
        }

        internal void OnAuthenticate(AuthenticationPromptEventArgs args)
        {
            // Copied to a local so that removing the last handler between the check and the call
            // cannot leave a null delegate.
            EventHandler<AuthenticationPromptEventArgs> handler = this.Authenticate;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
