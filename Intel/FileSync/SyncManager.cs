/*
 * Connects the native sync engine to managed code for both roles. The constructor creates the
 * engine and registers five callback objects. Each forwards to a private On method, which raises a
 * public event or routes to a job. As master, GetSyncJob hands out the cached MasterSyncJob, whose
 * session sets ActiveJob, and Preview stores the Details that OnProgress indexes into. As server,
 * StartServer listens, and each incoming connection gets a new SlaveSyncJob in ConnectedJob.
 * ConnectionReceived, AuthenticateClient and that job's NegotiateFolders then decide whether the
 * sync goes on. One lock guards the briefcase and master job caches.
 */
namespace Intel.FileSync
{
    using System;
    using System.Collections.Generic;
    using Intel.FileSync.Data.DataModel;

    /// <summary>
    /// Briefcases, sync jobs, the sync server and registration, on the native sync engine. The engine's
    /// callbacks raise this library's events synchronously on the engine's thread; a handler's answer
    /// is read when it returns.
    /// </summary>
    public class SyncManager
    {
        /// <summary>
        /// Raised for each incoming connection. Unless a handler sets AcceptConnection,
        /// OnConnection answers false to the engine.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionReceived;
        /// <summary>
        /// The default is a refusal: with no handler, IsValidCredentials stays false.
        /// </summary>
        public event EventHandler<AuthenticationCheckEventArgs> AuthenticateClient;

        internal readonly UltrasyncLib Lib;
        /// <summary>
        /// Guards the caches. C# lock is reentrant, so CreateBriefcase and GetBriefcases can call
        /// GetBriefcase while holding it.
        /// </summary>
        private readonly object sync = new object();

        // One object per briefcase and master job, so callers can compare them by reference.
        // Briefcases: [0] the slave (spoke) side, [1] the master (hub) side.
        private readonly Dictionary<string, Briefcase>[] briefcases = { new Dictionary<string, Briefcase>(), new Dictionary<string, Briefcase>() };
        /// <summary>
        /// Keyed by device UID and filled by GetSyncJob; no method of this class removes entries.
        /// </summary>
        private readonly Dictionary<string, MasterSyncJob> masterJobs = new Dictionary<string, MasterSyncJob>();

        // The engine keeps only the native side of its callbacks: the managed objects live here.
        private readonly ConnectionCallback connectionCallback;
        private readonly AuthenticationCheckCallback authenticationCheckCallback;
        private readonly AuthenticationPromptCallback authenticationPromptCallback;
        private readonly NegotiateSyncPathsCallback negotiateSyncPathsCallback;
        private readonly ProgressCallback progressCallback;

        /// <summary>
        /// The master job whose session runs (it gets the login prompt and the progress), and the slave
        /// job of the latest incoming connection.
        /// </summary>
        internal SyncJob ActiveJob;
        /// <summary>
        /// Replaced on every connection by OnConnection. Negotiation and the end-of-session signal
        /// go to whichever job is here.
        /// </summary>
        internal SlaveSyncJob ConnectedJob;
        /// <summary>
        /// Written by SyncJob.Preview. OnProgress maps the engine's file index to an entry here, so
        /// progress always refers to the latest preview. The list starts empty, so progress that
        /// arrives before any preview is dropped.
        /// </summary>
        internal List<SyncJobDetail> Details = new List<SyncJobDetail>();

        public SyncManager()
        {
            this.Lib = new UltrasyncLib();
            // The engine is initialized before any callback is set on it.
            this.Lib.Initialize(true);

            this.connectionCallback = new ConnectionCallback(this);
            this.authenticationCheckCallback = new AuthenticationCheckCallback(this);
            this.authenticationPromptCallback = new AuthenticationPromptCallback(this);
            this.negotiateSyncPathsCallback = new NegotiateSyncPathsCallback(this);
            this.progressCallback = new ProgressCallback(this);
            this.Lib.setConnectionCallback(this.connectionCallback);
            this.Lib.setAuthenticationCheckCallback(this.authenticationCheckCallback);
            this.Lib.setAuthenticationPromptCallback(this.authenticationPromptCallback);
            this.Lib.setNegotiateSyncPathsCallback(this.negotiateSyncPathsCallback);
            this.Lib.setProgressCallback(this.progressCallback);
        }

        /// <summary>
        /// Listens for computers that connect to sync with this one.
        /// </summary>
        public bool StartServer()
        {
            // Returns the engine's answer unchanged. Incoming connections then arrive through
            // ConnectionCallback.
            return this.Lib.SetUp(true);
        }

        public bool IsRegistered
        {
            // Asks the engine on every read; nothing is cached.
            get { return this.Lib.GetRegistrationResult() == RegistrationResult.RegistrationSucceeded; }
        }

        /// <summary>
        /// Sends the registration to the licence server; true once it is accepted.
        /// </summary>
        public bool Register(string firstName, string lastName, string email)
        {
            // The using block disposes the registration data once Register returns.
            using (RegistrationData data = new RegistrationData())
            {
                data.firstName = firstName;
                data.lastName = lastName;
                data.emailAddress = email;
                this.Lib.Register(data);
            }

            // Success is read back from the engine's registration state, not from a result of
            // Register.
            return this.IsRegistered;
        }

        public IEnumerable<Briefcase> GetBriefcases()
        {
            lock (this.sync)
            {
                List<Briefcase> result = new List<Briefcase>();
                // Only hub briefcases are listed. Slave-side ones are reached by calling
                // GetBriefcase with false, as SlaveSyncJob does.
                uint count = this.Lib.getNumberOfBriefcases(true);
                for (uint i = 0; i < count; i++)
                {
                    // Going through GetBriefcase returns cached objects, so repeated calls give
                    // the same instances.
                    result.Add(this.GetBriefcase(this.Lib.getBriefcaseName(i, true), true));
                }
                return result;
            }
        }

        public Briefcase CreateBriefcase(string name)
        {
            // Public creation is always on the hub side. Slave-side briefcases are created during
            // negotiation.
            return this.CreateBriefcase(name, true);
        }

        public void DeleteBriefcase(Briefcase briefcase)
        {
            lock (this.sync)
            {
                this.Lib.deleteBriefcase(briefcase.Name, briefcase.IsHub);
                // Dropping the cache entry keeps the deleted object from being handed out again by
                // GetBriefcase.
                this.briefcases[briefcase.IsHub ? 1 : 0].Remove(briefcase.Name);
            }
        }

        /// <summary>
        /// The master job that syncs with the device; it is created the first time it is asked for.
        /// </summary>
        public MasterSyncJob GetSyncJob(string deviceUid)
        {
            lock (this.sync)
            {
                MasterSyncJob job;
                // Cached per UID, so every caller gets the same object along with its
                // Authenticate, progress and completion handlers.
                if (!this.masterJobs.TryGetValue(deviceUid, out job))
                {
                    job = new MasterSyncJob(this, this.GetOrCreateNativeJob(deviceUid, true));
                    this.masterJobs.Add(deviceUid, job);
                }
                return job;
            }
        }

        /// <summary>
        /// Names of the computers that have synced with this one.
        /// </summary>
        public IEnumerable<string> GetSyncDeviceNames()
        {
            lock (this.sync)
            {
                List<string> result = new List<string>();
                // GetSyncDevices returns the count, and the names are then read by index.
                uint count = this.Lib.GetSyncDevices();
                for (uint i = 0; i < count; i++)
                {
                    result.Add(this.Lib.GetDeviceName(i));
                }
                return result;
            }
        }

        #region Internals

        internal Briefcase GetBriefcase(string name, bool hub)
        {
            lock (this.sync)
            {
                Briefcase briefcase;
                // The index picks the side, 1 for hub and 0 for slave, matching the layout of the
                // array.
                if (!this.briefcases[hub ? 1 : 0].TryGetValue(name, out briefcase))
                {
                    CBriefcase native = this.Lib.getBriefcase(name, hub);
                    // An unknown name returns null and caches nothing, so the name can still be
                    // created later.
                    if (native == null)
                    {
                        return null;
                    }
                    briefcase = new Briefcase(this, native, hub);
                    this.briefcases[hub ? 1 : 0].Add(name, briefcase);
                }
                return briefcase;
            }
        }

        internal Briefcase CreateBriefcase(string name, bool hub)
        {
            lock (this.sync)
            {
                // The engine, not the cache, is asked, so a name the engine knows but this object
                // has not yet wrapped still counts as taken.
                if (this.Lib.getBriefcase(name, hub) != null)
                {
                    throw new InvalidOperationException("A briefcase named '" + name + "' already exists.");
                }
                this.Lib.createBriefcase(name, hub);
                // The new briefcase is stored at once, then wrapped and cached through
                // GetBriefcase.
                this.Lib.writeBriefcase(name, hub);
                return this.GetBriefcase(name, hub);
            }
        }

        internal void RenameBriefcase(Briefcase briefcase, string newName)
        {
            lock (this.sync)
            {
                string oldName = briefcase.Name;
                // Renaming to the current name returns early. Without this, the check below would
                // find the briefcase itself and throw; for example, renaming "Work" to "Work"
                // would fail.
                if (oldName == newName)
                {
                    return;
                }
                if (this.Lib.getBriefcase(newName, briefcase.IsHub) != null)
                {
                    throw new InvalidOperationException("A briefcase named '" + newName + "' already exists.");
                }
                // The same Briefcase object is re-keyed under the new name, so callers that hold
                // it keep a valid reference.
                this.Lib.renameBriefcase(oldName, newName, briefcase.IsHub);
                Dictionary<string, Briefcase> map = this.briefcases[briefcase.IsHub ? 1 : 0];
                map.Remove(oldName);
                map.Add(newName, briefcase);
            }
        }

        private CSyncJob GetOrCreateNativeJob(string name, bool hub)
        {
            // Takes no lock of its own; both callers already hold it.
            CSyncJob native = this.Lib.getSyncJob(name, hub);
            if (native == null)
            {
                native = this.Lib.createSyncJob(name, hub);
                // A newly created native job is written at once.
                native.WriteSyncJob();
            }
            return native;
        }

        /// <summary>
        /// Each incoming connection gets a job of its own, whose handlers start empty; the native job of
        /// the computer is shared.
        /// </summary>
        private SlaveSyncJob CreateSlaveJob(string name)
        {
            lock (this.sync)
            {
                // Unlike master jobs, slave jobs are not cached. Two connections from the same
                // computer give two objects over one native job.
                return new SlaveSyncJob(this, this.GetOrCreateNativeJob(name, false));
            }
        }

        private bool OnConnection(string from)
        {
            SlaveSyncJob job = this.CreateSlaveJob(from);
            // Set before the handlers run, so negotiation and progress for this connection reach
            // this job.
            this.ConnectedJob = job;

            ConnectionEventArgs args = new ConnectionEventArgs(job);
            EventHandler<ConnectionEventArgs> handler = this.ConnectionReceived;
            if (handler != null)
            {
                handler(this, args);
            }
            // Stays false unless a handler accepted the connection.
            return args.AcceptConnection;
        }

        private bool OnAuthenticationCheck(string username, string password)
        {
            AuthenticationCheckEventArgs args = new AuthenticationCheckEventArgs(new Credentials(username, password));
            EventHandler<AuthenticationCheckEventArgs> handler = this.AuthenticateClient;
            if (handler != null)
            {
                handler(this, args);
            }
            return args.IsValidCredentials;
        }

        private bool OnAuthenticationPrompt()
        {
            // Only a master job has Authenticate handlers. With no active master job the args stay
            // empty.
            MasterSyncJob job = this.ActiveJob as MasterSyncJob;
            AuthenticationPromptEventArgs args = new AuthenticationPromptEventArgs();
            if (job != null)
            {
                job.OnAuthenticate(args);
            }
            // No credentials means the prompt was declined, and the engine gets false.
            if (args.Credentials == null)
            {
                return false;
            }
            // The answer goes back through fields of the callback object the engine called.
            this.authenticationPromptCallback.username = args.Credentials.Username;
            this.authenticationPromptCallback.password = args.Credentials.Password;
            return true;
        }

        private bool OnNegotiate()
        {
            // Routes to the job of the latest connection, which OnConnection set.
            return this.ConnectedJob.Negotiate();
        }

        private void OnProgress(FtProgress progress, uint index, ulong bytes, FtStatus status)
        {
            // The engine tells the server side that the connecting computer ended its session.
            if (progress == FtProgress.RequestReceived && this.ConnectedJob != null)
            {
                // Ends the slave side by raising the job's SyncCompleted. With no connection
                // recorded, this kind of progress falls through to the next check and is ignored.
                this.ConnectedJob.OnSyncCompleted();
                return;
            }
            // Only per-file status with an index inside Details is reported. With three details,
            // index 3 is dropped.
            if (progress != FtProgress.FileSyncStatus || index >= this.Details.Count)
            {
                return;
            }
            // Success means the status was FtStatus.Success. The cast to int is safe after the
            // bounds check.
            SyncProgressEventArgs args = new SyncProgressEventArgs(this.Details[(int)index], status == FtStatus.Success);
            SyncJob active = this.ActiveJob;
            SyncJob connected = this.ConnectedJob;
            if (active != null)
            {
                active.OnProgressChanged(args);
            }
            // Both jobs get the event, but a job that is both active and connected gets it only
            // once.
            if (connected != null && connected != active)
            {
                connected.OnProgressChanged(args);
            }
        }

        #endregion

        #region Engine callbacks

        private class ConnectionCallback : USLibConnectionCallback
        {
            private readonly SyncManager manager;

            public ConnectionCallback(SyncManager manager) { this.manager = manager; }

            public override bool connectionCallback(string from)
            {
                // The handlers' decision becomes the callback's answer to the engine.
                return this.manager.OnConnection(from);
            }
        }

        private class AuthenticationCheckCallback : USLibAuthenticationCheckCallback
        {
            private readonly SyncManager manager;

            public AuthenticationCheckCallback(SyncManager manager) { this.manager = manager; }

            /// <summary>
            /// The engine passes domain, user name, password and a flag.
            /// </summary>
            public override bool IsThisUserAllowed(string arg0, string arg1, string arg2, bool arg3)
            {
                // Only the user name and password reach the handlers.
                return this.manager.OnAuthenticationCheck(arg1, arg2);
            }
        }

        private class AuthenticationPromptCallback : USLibAuthenticationPromptCallback
        {
            private readonly SyncManager manager;

            public AuthenticationPromptCallback(SyncManager manager) { this.manager = manager; }

            public override bool authenticationCallback()
            {
                return this.manager.OnAuthenticationPrompt();
            }
        }

        private class NegotiateSyncPathsCallback : USLibNegotiateSyncPathsCallback
        {
            private readonly SyncManager manager;

            public NegotiateSyncPathsCallback(SyncManager manager) { this.manager = manager; }

            public override bool negotiateSyncPathsCallback()
            {
                return this.manager.OnNegotiate();
            }
        }

        private class ProgressCallback : USLibProgressCallback
        {
            private readonly SyncManager manager;

            public ProgressCallback(SyncManager manager) { this.manager = manager; }

            public override bool progressCallback(FtProgress arg0, uint arg1, ulong arg2, FtStatus arg3)
            {
                this.manager.OnProgress(arg0, arg1, arg2, arg3);
                // Returns true whatever the handlers do.
                return true;
            }
        }

        #endregion
    }
}
