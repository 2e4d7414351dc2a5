namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows.Input;
    using Intel.FileSync;
    using Intel.Wireless.ComputeContinuum.Dashboard.Properties;

    /// <summary>
    /// One sync session with a device: the preview of what will be copied, then the sync and its
    /// progress. The job's calls block, so they run on a worker thread, and this model's events and
    /// property changes are raised there.
    /// </summary>
    public class SyncPreviewViewModel : ViewModelBase
    {
        private bool syncing;
        private IList<SyncJobDetail> details = new List<SyncJobDetail>();
        private bool isPreviewing = true;
        private string errorMessage;
        private int completedCount;
        private SyncJobDetailItem currentItem;
        private bool isComplete;

        /// <summary>
        /// With syncing set the session goes on to the sync as soon as the preview is ready, as it
        /// does when the SkipSyncPreview setting is on.
        /// </summary>
        public SyncPreviewViewModel(DeviceNode device, SyncJob syncJob, bool syncing)
        {
            this.Device = device;
            this.SyncJob = syncJob;
            this.syncing = syncing;
            this.CancelCommand = new RelayCommand(x => CancelSync());
        }

        /// <summary>
        /// Raised when the session should go on to the sync without the user.
        /// </summary>
        public event EventHandler SyncContinue;

        public DeviceNode Device { get; private set; }

        public SyncJob SyncJob { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public bool IsPreviewing
        {
            get { return isPreviewing; }
        }

        public bool IsPreviewReady
        {
            get { return !isPreviewing && errorMessage == null; }
        }

        public bool HasError
        {
            get { return errorMessage != null; }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        /// <summary>
        /// The previewed files and folders.
        /// </summary>
        public IEnumerable<SyncJobDetailItem> PreviewItems
        {
            get { return details.Select(d => new SyncJobDetailItem(d)).ToList(); }
        }

        /// <summary>
        /// The entry being synced now.
        /// </summary>
        public SyncJobDetailItem CurrentItem
        {
            get { return currentItem; }
        }

        /// <summary>
        /// Percentage of the previewed entries done.
        /// </summary>
        public double Progress
        {
            get { return (details.Count == 0) ? 0 : Math.Min(100.0, completedCount * 100.0 / details.Count); }
        }

        public bool IsComplete
        {
            get { return isComplete; }
        }

        /// <summary>
        /// Connects and compares the folders on a worker thread; afterwards either IsPreviewReady
        /// or HasError is set.
        /// </summary>
        public void BeginPreview()
        {
            ThreadPool.QueueUserWorkItem(RunPreview);
        }

        /// <summary>
        /// Copies what the preview listed, on a worker thread. A slave's sync is driven by the
        /// computer that connected to it, so for it this only follows the progress.
        /// </summary>
        public void StartSync()
        {
            this.SyncJob.ProgressChanged += HandleProgressChanged;
            this.SyncJob.SyncCompleted += HandleSyncCompleted;
            if (this.SyncJob is MasterSyncJob)
            {
                ThreadPool.QueueUserWorkItem(x => this.SyncJob.StartSync());
            }
        }

        public void CancelSync()
        {
            this.SyncJob.CancelSync();
        }

        private void RunPreview(object state)
        {
            try
            {
                this.details = this.SyncJob.Preview();
            }
            catch (InvalidOperationException ex)
            {
                this.errorMessage = ex.Message;
            }

            this.isPreviewing = false;
            OnPropertyChanged("PreviewItems");
            OnPropertyChanged("IsPreviewing");
            OnPropertyChanged("IsPreviewReady");
            OnPropertyChanged("HasError");
            OnPropertyChanged("ErrorMessage");

            if (IsPreviewReady && (this.syncing || Settings.Default.SkipSyncPreview))
            {
                EventHandler handler = this.SyncContinue;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        private void HandleProgressChanged(object sender, SyncProgressEventArgs args)
        {
            this.currentItem = new SyncJobDetailItem(args.Detail);
            if (args.IsComplete)
            {
                this.completedCount++;
            }
            OnPropertyChanged("CurrentItem");
            OnPropertyChanged("Progress");
        }

        private void HandleSyncCompleted(object sender, EventArgs args)
        {
            this.SyncJob.ProgressChanged -= HandleProgressChanged;
            this.SyncJob.SyncCompleted -= HandleSyncCompleted;
            this.isComplete = true;
            OnPropertyChanged("IsComplete");
        }
    }
}
