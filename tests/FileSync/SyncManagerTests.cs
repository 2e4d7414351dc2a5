/*
 * Each test builds a SyncManager whose briefcases and jobs persist in a per-test store folder, so
 * a second new SyncManager() reads back what the first one wrote. Session wires one manager as
 * both ends of a sync: its server handlers accept the connection, check the credentials and map
 * every offered folder onto _remote, while its master job offers _local. Every StartSync here
 * comes after a Preview of the same job. The tests then judge the result by the file contents in
 * both folders and by the preview lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Intel.FileSync;
using Intel.FileSync.Data.DataModel;
using Xunit;

namespace Suite.Tests.FileSync
{
    /// <summary>
    /// Intel.FileSync as the dashboard calls it, on the native engine's stand-in (stubs/NetApiWrap). The
    /// engine keeps its store in the folder named by NETAPIWRAP_STORE, a fresh temp folder per test; a
    /// sync connects to this same manager's server side (loopback), as App's handlers would answer it.
    /// Tests that set NETAPIWRAP_STORE share one collection, so they never run side by side.
    /// </summary>
    [Collection("NETAPIWRAP_STORE")]
    public class SyncManagerTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own folder, named with
        /// a GUID in the 32-digit "N" format. The folder holds the local side, the remote side and
        /// the engine's store.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "filesync-" + Guid.NewGuid().ToString("N"));
        private readonly string _local, _remote;

        public SyncManagerTests()
        {
            _local = Directory.CreateDirectory(Path.Combine(_folder, "local")).FullName;
            _remote = Directory.CreateDirectory(Path.Combine(_folder, "remote")).FullName;
            // The variable is process-wide, which is why this class runs in the serialised
            // collection. The store sits under _folder, so Dispose removes it along with both sync
            // folders.
            Environment.SetEnvironmentVariable("NETAPIWRAP_STORE", Path.Combine(_folder, "store"));
        }

        public void Dispose()
        {
            // The recursive delete takes the store too, so no later test reads this test's
            // briefcases or jobs.
            Directory.Delete(_folder, true);
        }

        private void Write(string folder, string name, string text)
        {
            string path = Path.Combine(folder, name);
            // Creates the parent folders so that nested names such as "sub/b.txt" can be written.
            // The call does nothing if the folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>
        /// A server that lets in user/secret and keeps the offered folder at _remote; a master job for
        /// "device-1" holding one briefcase with the folder _local.
        /// </summary>
        private MasterSyncJob Session(SyncManager manager, List<string> log)
        {
            // The handler runs once per incoming connection and subscribes NegotiateFolders on
            // that connection's own server-side job.
            manager.ConnectionReceived += (sender, args) =>
            {
                args.SyncJob.NegotiateFolders += (source, negotiate) =>
                {
                    // The log entry holds the server-side job's name, which the authentication
                    // test expects to be the machine name, followed by the offered briefcase
                    // names.
                    log.Add("negotiate " + negotiate.SyncJob.Name + " " + string.Join(",", negotiate.RemoteBriefcases.Select(b => b.Name)));
                    foreach (BriefcaseItem item in negotiate.RemoteBriefcases.SelectMany(b => b.Items))
                    {
                        // Points every item of every offered briefcase at _remote, so the server
                        // side syncs into _remote whatever path the master sent.
                        item.LocalPath = _remote;
                    }
                    negotiate.ContinueSync = true;
                };
                args.AcceptConnection = true;
            };
            manager.AuthenticateClient += (source, args) =>
            {
                log.Add("check " + args.Credentials.Username);
                // Only the exact pair user/secret passes, compared case-sensitively. Anything else
                // leaves IsValidCredentials false.
                args.IsValidCredentials = args.Credentials.Username == "user" && args.Credentials.Password == "secret";
            };
            // The server starts only after both handlers are attached, so the first connection
            // already sees them.
            manager.StartServer();

            Briefcase briefcase = manager.CreateBriefcase("Documents");
            briefcase.AddItem(_local);
            MasterSyncJob job = manager.GetSyncJob("device-1");
            job.AddBriefcase(briefcase);
            // This is the default credentials handler. A test may subscribe another one after it,
            // which runs later and overwrites args.Credentials.
            job.Authenticate += (source, args) => args.Credentials = new Credentials("user", "secret");
            return job;
        }

        [Fact]
        public void BriefcasesAreCreatedRenamedAndDeletedAndADuplicateNameIsRefused()
        {
            SyncManager manager = new SyncManager();
            Briefcase first = manager.CreateBriefcase("First");
            Briefcase second = manager.CreateBriefcase("Second");

            // Renaming onto a name that is already taken throws, as does creating a second
            // briefcase with that name.
            Assert.Throws<InvalidOperationException>(() => first.Rename("Second"));
            Assert.Throws<InvalidOperationException>(() => manager.CreateBriefcase("Second"));
            first.Rename("Renamed");
            manager.DeleteBriefcase(second);

            // GetBriefcases returns the same instance that CreateBriefcase gave out, and only one
            // briefcase is left.
            Assert.Same(first, manager.GetBriefcases().Single());
            // A fresh manager reads the store, so seeing only "Renamed" shows that both the rename
            // and the delete were saved.
            Assert.Equal(new[] { "Renamed" }, new SyncManager().GetBriefcases().Select(b => b.Name));
        }

        [Fact]
        public void AMasterJobKeepsItsBriefcasesDirectionAndConflictResolution()
        {
            SyncManager manager = new SyncManager();
            MasterSyncJob job = manager.GetSyncJob("device-1");
            foreach (string name in new[] { "A", "B", "C" })
            {
                job.AddBriefcase(manager.CreateBriefcase(name));
            }
            job.SyncDirection = SyncDirection.RemoteToLocal;
            job.ConflictResolution = SyncConflictResolution.RenameLocal;

            // SyncSetupViewModel.Save removes while it enumerates the job's briefcases.
            foreach (Briefcase b in job.Briefcases.Where(b => b.Name != "B"))
            {
                // The loop must not throw even though it removes from the collection that the
                // Where is enumerating. A and C are removed and B is left.
                job.RemoveBriefcase(b);
            }

            Assert.Same(job, manager.GetSyncJob("device-1"));
            // ElementAt(1) is B because the briefcases were created as A, B, C and GetBriefcases
            // keeps that order.
            Assert.Same(manager.GetBriefcases().ElementAt(1), job.Briefcases.Single());
            // The reload checks that the direction, the resolution and the remaining briefcase
            // were all written to the store.
            MasterSyncJob reloaded = new SyncManager().GetSyncJob("device-1");
            Assert.Equal("B", reloaded.Briefcases.Single().Name);
            Assert.Equal(SyncDirection.RemoteToLocal, reloaded.SyncDirection);
            Assert.Equal(SyncConflictResolution.RenameLocal, reloaded.ConflictResolution);
        }

        [Fact]
        public void AnIncomingConnectionIsLetInOnlyWithCredentialsTheHandlerAccepts()
        {
            SyncManager manager = new SyncManager();
            List<string> log = new List<string>();
            MasterSyncJob job = Session(manager, log);
            Credentials typed = new Credentials("user", "wrong");
            // This handler runs after the one in Session and sends typed. The lambda reads typed
            // at call time, so reassigning it later changes what the next attempt sends.
            job.Authenticate += (source, args) => args.Credentials = typed;

            // With the wrong password the preview throws. The log then shows the credential check
            // but no folder negotiation.
            Assert.Throws<InvalidOperationException>(() => job.Preview());
            Assert.Equal(new[] { "check user" }, log);

            typed = new Credentials("user", "secret");
            job.Preview();

            // On the server side the job is named after the connecting machine, and Documents is
            // the one briefcase offered.
            Assert.Equal("negotiate " + Environment.MachineName + " Documents", log.Last());
            Assert.Contains(Environment.MachineName, manager.GetSyncDeviceNames());
        }

        [Fact]
        public void APreviewListsTheFilesToCopyAndTheSyncCopiesThem()
        {
            SyncManager manager = new SyncManager();
            MasterSyncJob job = Session(manager, new List<string>());
            Write(_local, "a.txt", "local a");
            Write(_local, "sub/b.txt", "local b");
            Write(_remote, "c.txt", "remote c");
            List<SyncProgressEventArgs> progress = new List<SyncProgressEventArgs>();
            job.ProgressChanged += (source, args) => progress.Add(args);

            IList<SyncJobDetail> preview = job.Preview();

            Assert.Equal(new[] { "a.txt", "c.txt", "sub", "sub/b.txt" },
                preview.Select(d => d.LocalPath.Substring(_local.Length + 1)).OrderBy(p => p, StringComparer.Ordinal));
            Assert.All(preview, d => Assert.Equal(SyncOperation.Copy, d.Operation));
            // The folder itself is a detail entry of its own, flagged IsFolder, next to the files
            // inside it.
            Assert.True(preview.Single(d => d.LocalPath.EndsWith("sub")).IsFolder);

            Assert.True(job.StartSync());
            Assert.Equal("local b", File.ReadAllText(Path.Combine(_remote, "sub", "b.txt")));
            Assert.Equal("remote c", File.ReadAllText(Path.Combine(_local, "c.txt")));
            // At least one progress event reports a.txt as complete.
            Assert.Contains(progress, p => p.IsComplete && p.Detail.LocalPath.EndsWith("a.txt"));
            // After the sync both sides match, so a new preview has nothing to do.
            Assert.Empty(job.Preview());
        }

        [Fact]
        public void AOneWayJobSkipsTheOtherSidesFilesAndAConflictGoesByTheJobsResolution()
        {
            SyncManager manager = new SyncManager();
            MasterSyncJob job = Session(manager, new List<string>());
            job.SyncDirection = SyncDirection.LocalToRemote;
            Write(_remote, "remote-only.txt", "r");
            Write(_local, "both.txt", "local");
            Write(_remote, "both.txt", "remote version");
            // With the direction LocalToRemote, the two entries are expected as one Copy and then
            // one Skip.
            Assert.Equal(new[] { SyncOperation.Copy, SyncOperation.Skip }, job.Preview().Select(d => d.Operation).ToArray());

            job.SyncDirection = SyncDirection.BiDirectional;
            job.ConflictResolution = SyncConflictResolution.Skip;
            // Under BiDirectional, both.txt differs on the two sides, and the Skip resolution
            // turns that conflict into a Skip.
            Assert.Equal(SyncOperation.Skip, job.Preview().Single(d => d.LocalPath.EndsWith("both.txt")).Operation);

            job.ConflictResolution = SyncConflictResolution.RemoteWins;
            // The preview is run again after the resolution changes, so StartSync acts on a
            // RemoteWins plan.
            job.Preview();
            Assert.True(job.StartSync());
            Assert.Equal("remote version", File.ReadAllText(Path.Combine(_local, "both.txt")));
        }

        [Fact]
        public void AfterASyncAFileEditedOnOneSideGoesThatWayAndOneEditedOnBothGoesByTheConflictResolution()
        {
            SyncManager manager = new SyncManager();
            MasterSyncJob job = Session(manager, new List<string>());
            job.ConflictResolution = SyncConflictResolution.LocalWins;
            Write(_local, "one.txt", "first");
            Write(_local, "both.txt", "first");
            job.Preview();
            // The first sync copies both files to _remote, giving the state the later edits are
            // compared against.
            Assert.True(job.StartSync());

            Write(_remote, "one.txt", "remote edit");
            // one.txt is now edited only on the remote side, while both.txt is edited on both
            // sides.
            Write(_remote, "both.txt", "remote edit");
            Write(_local, "both.txt", "local edit");
            job.Preview();
            Assert.True(job.StartSync());

            Assert.Equal("remote edit", File.ReadAllText(Path.Combine(_local, "one.txt")));
            // one.txt takes the remote edit because only that side changed. both.txt follows
            // LocalWins.
            Assert.Equal("local edit", File.ReadAllText(Path.Combine(_remote, "both.txt")));
        }

        [Fact]
        public void CancellingStopsTheSyncAndLeavesTheFileBeingCopiedAsItWasTillTheNextSync()
        {
            SyncManager manager = new SyncManager();
            MasterSyncJob job = Session(manager, new List<string>());
            for (int i = 0; i < 5; i++)
            {
                Write(_local, "f" + i + ".txt", "old");
            }
            job.Preview();
            // The first sync's result is not checked; it only puts five "old" copies on the remote
            // side.
            job.StartSync();
            for (int i = 0; i < 5; i++)
            {
                // Each rewrite is 100000 'x' characters, which WriteAllText stores as 100000 bytes
                // in UTF-8.
                Write(_local, "f" + i + ".txt", new string('x', 100000));
            }
            bool cancel = true;
            // The handler cancels on the first progress event. The flag lets it go quiet later,
            // since the lambda is never stored and so can't be unsubscribed.
            job.ProgressChanged += (source, args) => { if (cancel) job.CancelSync(); };

            job.Preview();

            Assert.False(job.StartSync());
            // A cancelled StartSync returns false, and every remote file still reads "old",
            // including any file that was being copied.
            Assert.All(Directory.GetFiles(_remote), f => Assert.Equal("old", File.ReadAllText(f)));

            cancel = false;
            job.Preview();
            Assert.True(job.StartSync());
            // The sync after the cancel completes, and each remote file is 100000 bytes long.
            Assert.All(Directory.GetFiles(_remote), f => Assert.Equal(100000, new FileInfo(f).Length));

            // Cancelled at the preview, the session ends: the master is no longer connected.
            job.Preview();
            job.CancelSync();
            // Reads the private Lib field by reflection and calls DisconnectFromRemote with no
            // arguments. A false result is taken as having no connection left to drop.
            object lib = typeof(SyncManager).GetField("Lib", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
            Assert.False((bool)lib.GetType().GetMethod("DisconnectFromRemote").Invoke(lib, null));
        }

        [Fact]
        public void RegistrationIsRefused()
        {
            SyncManager manager = new SyncManager();

            // Register returns false, and the manager still reports that it is not registered.
            Assert.False(manager.Register("Ann", "Smith", "ann@example.com"));
            Assert.False(manager.IsRegistered);
        }
    }
}
