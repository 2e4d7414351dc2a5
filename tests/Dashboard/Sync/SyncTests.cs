/*
 * Runs the dashboard's sync view models against a SyncManager that is both client and server over
 * loopback. Session wires the server's connection, folder-negotiation and login handlers, starts
 * the server, and returns a master job for "device-1" with a "Documents" briefcase holding _local.
 * Negotiation maps every offered item to _remote, so synced files land there. WaitFor subscribes
 * to a property change before running the action that should cause it. The tests cover preview
 * then copy on both sides, one invitation per session, a refused login and a retry, cancelling a
 * running sync, and saving options and security settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Intel.FileSync;
using Intel.FileSync.Data.DataModel;
using Intel.Wireless.ComputeContinuum.Dashboard.Properties;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
using Xunit;

namespace Suite.Tests.Dashboard.Sync
{
    /// <summary>
    /// The dashboard's sync view models on Intel.FileSync and its native stand-in. A session connects
    /// to this process's own sync server (loopback), whose folder negotiation goes through the
    /// invitation's view models as App's handler does behind its dialog. The views, SyncViewModel,
    /// the briefcase view models and App itself are WPF types and are not reached here.
    /// </summary>
    [Collection("NETAPIWRAP_STORE")]
    public class SyncTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ccdash-sync-" + Guid.NewGuid().ToString("N"));
        private readonly string _local, _remote;
        private readonly SyncManager _manager;
        /// <summary>
        /// Set by the server's connection handler; the first test builds the invitation side's view
        /// model from it.
        /// </summary>
        private SlaveSyncJob _incoming;
        /// <summary>
        /// Counts NegotiateFolders events, that is invitations the server side shows.
        /// </summary>
        private int _invitations;
        /// <summary>
        /// Read at each authentication, so a test can change it after Session to send other
        /// credentials.
        /// </summary>
        private string _password = "secret";

        public SyncTests()
        {
            _local = Directory.CreateDirectory(Path.Combine(_folder, "local")).FullName;
            _remote = Directory.CreateDirectory(Path.Combine(_folder, "remote")).FullName;
            // Each test points NETAPIWRAP_STORE at a store inside its own temp folder, before
            // building the manager; Dispose removes it with the rest.
            Environment.SetEnvironmentVariable("NETAPIWRAP_STORE", Path.Combine(_folder, "store"));
            _manager = new SyncManager();
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// A server whose invitation keeps every offered folder at _remote, and a master job for
        /// "device-1" syncing one briefcase that holds _local.
        /// </summary>
        private MasterSyncJob Session()
        {
            // Session is called at most once per test, so these handlers are added once.
            _manager.ConnectionReceived += (sender, args) =>
            {
                _incoming = args.SyncJob;
                args.SyncJob.NegotiateFolders += (source, negotiate) =>
                {
                    _invitations++;
                    var invite = new SyncInviteViewModel(negotiate.SyncJob, negotiate.RemoteBriefcases);
                    foreach (Briefcase briefcase in invite.Briefcases)
                    {
                        foreach (SyncBriefcaseItemNegotiateViewModel item in new SyncBriefcaseNegotiateViewModel(briefcase).NegotiateItems)
                        {
                            // Every item of every offered briefcase is kept at _remote, which is
                            // where the assertions look for copied files.
                            item.LocalPath = _remote;
                        }
                    }
                    // ContinueSync lets the session go on past negotiation; without it nothing
                    // would be copied.
                    negotiate.ContinueSync = true;
                };
                args.AcceptConnection = true;
            };
            // Only the password is checked, so the username sent does not matter.
            _manager.AuthenticateClient += (source, args) => args.IsValidCredentials = args.Credentials.Password == "secret";
            _manager.StartServer();

            Briefcase documents = _manager.CreateBriefcase("Documents");
            documents.AddItem(_local);
            MasterSyncJob job = _manager.GetSyncJob("device-1");
            job.AddBriefcase(documents);
            // The lambda reads _password when the job authenticates, not when Session runs.
            job.Authenticate += (source, args) => args.Credentials = new Credentials("user", _password);
            return job;
        }

        private static void WaitFor(SyncPreviewViewModel vm, string property, Action action)
        {
            using (var done = new ManualResetEventSlim())
            {
                // Subscribed before the action runs, so a change raised synchronously inside it is
                // still caught; the property name is the assertion's message on timeout.
                vm.PropertyChanged += (sender, args) => { if (args.PropertyName == property) done.Set(); };
                action();
                Assert.True(done.Wait(TimeSpan.FromSeconds(20)), property);
            }
        }

        private void Write(string name, int size)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(_local, name)));
            // Each file holds size "x" characters, so its length in bytes equals size.
            File.WriteAllText(Path.Combine(_local, name), new string('x', size));
        }

        [Fact]
        public void AnOutgoingSyncPreviewsTheFilesThenCopiesThemAndTheIncomingSideFollowsTheProgress()
        {
            Write("a.txt", 10);
            Write("sub/b.txt", 20);
            var outgoing = new SyncPreviewViewModel(null, Session(), false);
            bool continued = false;
            outgoing.SyncContinue += (sender, args) => continued = true;

            WaitFor(outgoing, "IsPreviewReady", outgoing.BeginPreview);

            Assert.True(outgoing.IsPreviewReady);
            // With false as the third argument, a ready preview does not raise SyncContinue on its
            // own.
            Assert.False(continued);
            // The preview lists files and the "sub" folder by bare name, sorted ordinally so the
            // order is fixed.
            Assert.Equal(new[] { "a.txt", "b.txt", "sub" }, outgoing.PreviewItems.Select(i => i.LocalName).OrderBy(n => n, StringComparer.Ordinal));
            Assert.All(outgoing.PreviewItems, i => Assert.Equal(SyncOperation.Copy, i.Operation));

            // The invitation side: its preview goes on by itself (syncing) and only follows the
            // master's copy.
            var incoming = new SyncPreviewViewModel(null, _incoming, true);
            // The invitation side starts its own sync as soon as it is told to continue, then
            // follows the master.
            incoming.SyncContinue += (sender, args) => incoming.StartSync();
            WaitFor(incoming, "IsPreviewReady", incoming.BeginPreview);

            WaitFor(outgoing, "IsComplete", outgoing.StartSync);

            // 20 characters written, so the copy at _remote must be 20 bytes long.
            Assert.Equal(20, File.ReadAllText(Path.Combine(_remote, "sub", "b.txt")).Length);
            Assert.Equal(100, outgoing.Progress);
            Assert.Equal(100, incoming.Progress);
            Assert.True(incoming.IsComplete);
        }

        [Fact]
        public void EachSessionFromAComputerShowsOneInvitation()
        {
            MasterSyncJob job = Session();
            // Two sessions on the same job: the count must be 1 after the first and 2 after the
            // second, one invitation each.
            for (int session = 1; session <= 2; session++)
            {
                job.Preview();
                job.StartSync();
                Assert.Equal(session, _invitations);
            }
        }

        [Fact]
        public void ARefusedLoginShowsTheErrorAndDoesNotGoOnToTheSync()
        {
            Write("a.txt", 10);
            MasterSyncJob job = Session();
            // Changed after Session, so the next authentication sends "wrong" and the server
            // refuses it.
            _password = "wrong";
            var vm = new SyncPreviewViewModel(null, job, true);
            int continued = 0;
            vm.SyncContinue += (sender, args) => continued++;

            WaitFor(vm, "HasError", vm.BeginPreview);

            Assert.True(vm.HasError);
            Assert.NotNull(vm.ErrorMessage);
            Assert.False(vm.IsPreviewReady);
            // An error leaves no preview items behind.
            Assert.Empty(vm.PreviewItems);

            _password = "secret";
            // A new view model on the same job, now with the right password; one SyncContinue in
            // all shows the retry went on and the refused attempt raised none.
            vm = new SyncPreviewViewModel(null, job, true);
            using (var done = new ManualResetEventSlim())
            {
                vm.SyncContinue += (sender, args) => { continued++; done.Set(); };
                vm.BeginPreview();
                Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
            }
            Assert.Equal(1, continued);
        }

        [Fact]
        public void CancelStopsTheRunningSync()
        {
            for (int i = 0; i < 5; i++)
            {
                // Five files of 100000 characters, so the sync is still running when the first
                // progress arrives.
                Write("f" + i + ".txt", 100000);
            }
            var vm = new SyncPreviewViewModel(null, Session(), false);
            WaitFor(vm, "IsPreviewReady", vm.BeginPreview);
            // Cancels at the first Progress change; subscribed after the preview so preview events
            // do not trigger it.
            vm.PropertyChanged += (sender, args) => { if (args.PropertyName == "Progress") vm.CancelCommand.Execute(null); };

            WaitFor(vm, "IsComplete", vm.StartSync);

            // Fewer than five files at _remote shows the copy stopped partway.
            Assert.True(Directory.GetFiles(_remote).Length < 5);
            Assert.True(vm.Progress < 100);
        }

        [Fact]
        public void SyncOptionsAreSavedToTheJobAndTheSettings()
        {
            // Settings.Default is saved beyond the test, so its value is kept here and put back in
            // finally.
            bool skip = Settings.Default.SkipSyncPreview;
            try
            {
                MasterSyncJob job = _manager.GetSyncJob("device-1");
                job.ConflictResolution = SyncConflictResolution.LocalWins;
                var vm = new SyncOptionsViewModel(job);
                Assert.Equal(SyncConflictResolution.LocalWins, vm.ConflictResolution);

                vm.ConflictResolution = SyncConflictResolution.RenameLocal;
                vm.SyncGlobalOptions.SkipSyncPreview = !skip;
                // The view model holds the change until SaveChanges; the job still has LocalWins.
                Assert.Equal(SyncConflictResolution.LocalWins, job.ConflictResolution);
                vm.SaveChanges();

                // A fresh SyncManager reads the job again, so the new value must have been stored,
                // not just kept in memory.
                Assert.Equal(SyncConflictResolution.RenameLocal, new SyncManager().GetSyncJob("device-1").ConflictResolution);
                Assert.Equal(!skip, Settings.Default.SkipSyncPreview);
            }
            finally
            {
                Settings.Default.SkipSyncPreview = skip;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void SyncSecuritySavesTheUserNameAndThePasswordHashOnlyWhenTheEntriesAreValid()
        {
            var settings = Settings.Default;
            string user = settings.SyncUsername, hash = settings.SyncPasswordHash;
            bool noAuthentication = settings.NoSyncAuthentication;
            try
            {
                // Mismatched passwords are an error, and the stored username stays as it was.
                var vm = new SyncSecurityViewModel(_manager) { Username = "ann", Password = "pw1", ConfirmPassword = "pw2" };
                vm.Save();
                Assert.True(vm.HasError);
                Assert.Equal(user, settings.SyncUsername);

                // An empty username is an error even when the passwords match.
                vm = new SyncSecurityViewModel(_manager) { Username = "", Password = "pw1", ConfirmPassword = "pw1" };
                vm.Save();
                Assert.True(vm.HasError);

                vm = new SyncSecurityViewModel(_manager) { Username = "ann", Password = "pw1", ConfirmPassword = "pw1", NoAuthentication = true };
                vm.Save();
                Assert.False(vm.HasError);
                // The stored hash is Base64 of SHA-256 over the UTF-8 bytes of "pw1".
                string expected = Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("pw1")));
                Assert.Equal(expected, settings.SyncPasswordHash);
                Assert.Equal("ann", settings.SyncUsername);
                Assert.True(settings.NoSyncAuthentication);

                // Left untouched, the password fields hold the stored hash, which is kept as it is.
                new SyncSecurityViewModel(_manager) { Username = "bob" }.Save();
                Assert.Equal(expected, settings.SyncPasswordHash);
            }
            finally
            {
                // Puts back the user's own settings and saves them, whatever the test did.
                settings.SyncUsername = user;
                settings.SyncPasswordHash = hash;
                settings.NoSyncAuthentication = noAuthentication;
                settings.Save();
            }
        }
    }
}
