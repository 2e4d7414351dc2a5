namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    using Intel.Wireless.ComputeContinuum.Dashboard.Properties;

    /// <summary>
    /// Sync options that hold for every device, kept in the application settings. Edits are written
    /// only by SaveChanges.
    /// </summary>
    public class SyncGlobalOptionsViewModel : ViewModelBase
    {
        public SyncGlobalOptionsViewModel()
        {
            this.SkipSyncPreview = Settings.Default.SkipSyncPreview;
        }

        /// <summary>
        /// Starts a sync as soon as its preview is ready, without waiting for the user.
        /// </summary>
        public bool SkipSyncPreview { get; set; }

        public void SaveChanges()
        {
            var settings = Settings.Default;
            settings.SkipSyncPreview = this.SkipSyncPreview;
            settings.Save();
        }
    }
}
