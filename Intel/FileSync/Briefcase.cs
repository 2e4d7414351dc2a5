namespace Intel.FileSync
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A named set of folders to sync. There is one object per briefcase, so briefcases compare by reference.
    /// </summary>
    public class Briefcase
    {
        internal readonly CBriefcase Native;
        internal readonly bool IsHub;
        private readonly SyncManager manager;

        internal Briefcase(SyncManager manager, CBriefcase native, bool hub)
        {
            this.manager = manager;
            this.Native = native;
            this.IsHub = hub;
        }

        public string Name
        {
            get { return this.Native.getName(); }
        }

        public IEnumerable<BriefcaseItem> Items
        {
            get
            {
                List<BriefcaseItem> result = new List<BriefcaseItem>();
                uint count = this.Native.getNumberOfFolders();
                for (uint i = 0; i < count; i++)
                {
                    result.Add(new BriefcaseItem(this.Native.getBriefCaseItem(i)));
                }
                return result;
            }
        }

        /// <summary>
        /// Throws InvalidOperationException when another briefcase has that name.
        /// </summary>
        public void Rename(string newName)
        {
            this.manager.RenameBriefcase(this, newName);
        }

        public BriefcaseItem AddItem(string localPath)
        {
            this.Native.AddFolders(localPath, "");
            this.Native.WriteBriefcase();
            return this.Items.Last();
        }
    }
}
