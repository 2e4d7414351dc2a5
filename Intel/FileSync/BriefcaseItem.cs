namespace Intel.FileSync
{
    /// <summary>
    /// One folder of a briefcase: the folder on this computer and the one it syncs with on the other.
    /// </summary>
    public class BriefcaseItem
    {
        private readonly global::BriefcaseItem native;

        internal BriefcaseItem(global::BriefcaseItem native)
        {
            this.native = native;
        }

        public string LocalPath
        {
            get { return this.native.leftBasePath; }
            set { this.native.leftBasePath = value; }
        }

        public string RemotePath
        {
            get { return this.native.rightBasePath; }
        }

        /// <summary>
        /// Briefcase items are folder pairs.
        /// </summary>
        public bool IsFolder
        {
            get { return true; }
        }
    }
}
