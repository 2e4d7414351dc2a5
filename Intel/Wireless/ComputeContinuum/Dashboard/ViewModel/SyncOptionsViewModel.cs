namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    using Intel.FileSync;

    /// <summary>
    /// Edits are held locally and written back to the job only when SaveChanges is called, so
    /// dropping the view model discards them.
    /// </summary>
    public class SyncOptionsViewModel : ViewModelBase
    {
        private SyncConflictResolution conflictResolution;

        public SyncGlobalOptionsViewModel SyncGlobalOptions
        {
            get;
            private set;
        }

        /// <summary>
        /// job is the sync job
        /// </summary>
        private MasterSyncJob job;

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncOptionsViewModel"/> class.
        /// </summary>
        public SyncOptionsViewModel(MasterSyncJob job)
        {
            this.job = job;

            // Copies the setting from the job through the property setter, which raises
            // PropertyChanged during construction.
            this.ConflictResolution = job.ConflictResolution;

            this.SyncGlobalOptions = new SyncGlobalOptionsViewModel();
        }

        /// <summary>
        /// Gets or sets the conflict resolution setting.
        /// </summary>
        public SyncConflictResolution ConflictResolution
        {
            get
            {
                return this.conflictResolution;
            }

            set
            {
                this.conflictResolution = value;
                this.OnPropertyChanged("ConflictResolution");
            }
        }        

        /// <summary>
        /// Writes the conflict setting to the job first, then saves the global options.
        /// </summary>
        public void SaveChanges()
        {
            this.job.ConflictResolution = this.ConflictResolution;

            this.SyncGlobalOptions.SaveChanges();
        }
    }
}
