/*
 * Pairs a device node with its MasterSyncJob and exposes the job's briefcases as the briefcase
 * view models held by the parent SyncViewModel, so the same wrapper objects are shared rather than
 * recreated.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Intel.FileSync;
    using Intel.Wireless.ComputeContinuum.Dashboard.Service;
    using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;
    using MiniDashboardLib;
    using Intel.Wireless.ComputeContinuum.Dashboard.Model;

    public class SyncDeviceViewModel : ViewModelBase
    {
        /*************************************************************/
        #region Private members

        private SyncViewModel syncVM;
        #endregion // Private members

        public MasterSyncJob SyncJob
        {
            get; 
            private set;
        }

        public DeviceNode DeviceViewModel
        {
            get;
            private set;
        }

        /*************************************************************/
        #region Construction
        public SyncDeviceViewModel(SyncViewModel syncVM, DeviceNode device, MasterSyncJob syncJob) : base()
        {
            this.syncVM = syncVM;
            this.SyncJob = syncJob;
            this.DeviceViewModel = device;
        }
        #endregion // Construction

        /// <summary>
        /// Plain auto-property; setting it raises no change notification.
        /// </summary>
        public Boolean IsSyncEnabled
        { get; set; }

        /*************************************************************/
        #region Briefcases

        public void UpdateBriefcases()
        {
            // Briefcases is computed on each enumeration, so raising its change makes bound lists
            // pull the current set.
            OnPropertyChanged("Briefcases");
        }

        /// <summary>
        /// Primarily a refactor to get around the inconsistency between
        /// the view model's item count and the actual item count from
        /// collections.
        /// </summary>
        public IEnumerable<SyncBriefcaseViewModel> Briefcases
        {
            get
            {
                // Keeps the job's briefcase order. A briefcase is matched by == against each view
                // model's Briefcase and skipped when the parent holds no wrapper for it, so the
                // count can be lower than the job's.
                foreach (var bc in SyncJob.Briefcases)
                {
                    var briefcaseVM = this.syncVM.Briefcases.FirstOrDefault(i => i.Briefcase == bc);
                    if (briefcaseVM != null)
                    {
                        yield return briefcaseVM;
                    }
                }
                
            }
        }

        #endregion
    }
}
