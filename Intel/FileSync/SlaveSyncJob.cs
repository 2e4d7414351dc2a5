namespace Intel.FileSync
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The job of one connection from a computer that syncs with this one; its name is that computer's name.
    /// </summary>
    public class SlaveSyncJob : SyncJob
    {
        public event EventHandler<NegotiateFoldersEventArgs> NegotiateFolders;

        internal SlaveSyncJob(SyncManager manager, CSyncJob native) : base(manager, native, false)
        {
        }

        /// <summary>
        /// The connected computer offers its briefcases ("name TAB folder" lines). Each offered folder
        /// becomes an item whose local folder the handlers may choose (it starts as the remote folder);
        /// the briefcases are kept when the handlers continue.
        /// </summary>
        internal bool Negotiate()
        {
            List<Briefcase> remoteBriefcases = new List<Briefcase>();
            string offered = this.Manager.Lib.getRemoteBriefcasePaths(this.Name, false);
            foreach (string line in offered.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = line.Split('\t');
                Briefcase briefcase = this.Manager.GetBriefcase(parts[0], false) ?? this.Manager.CreateBriefcase(parts[0], false);
                if (!remoteBriefcases.Contains(briefcase))
                {
                    remoteBriefcases.Add(briefcase);
                }
                if (parts.Length > 1 && !briefcase.Items.Any(i => i.RemotePath == parts[1]))
                {
                    briefcase.Native.AddFolders(parts[1], parts[1]);
                }
            }

            NegotiateFoldersEventArgs args = new NegotiateFoldersEventArgs(this, remoteBriefcases);
            EventHandler<NegotiateFoldersEventArgs> handler = this.NegotiateFolders;
            if (handler != null)
            {
                handler(this, args);
            }

            if (args.ContinueSync)
            {
                foreach (Briefcase briefcase in remoteBriefcases)
                {
                    this.Native.addBriefcaseName(briefcase.Name);
                    briefcase.Native.WriteBriefcase();
                }
                this.Native.WriteSyncJob();
            }
            return args.ContinueSync;
        }
    }
}
