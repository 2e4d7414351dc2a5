/*
 * Backs a dialog that picks which briefcases sync with one remote device and in which direction,
 * plus a dialog that renames a briefcase. SyncSetupViewModel copies the device's sync job into
 * editable state when it is built. SyncBriefcases holds the job's current briefcases.
 * BriefcaseListItems holds one entry per briefcase view model from the home view model, marked if
 * the job already has it. Save writes the direction and briefcase list back to the job.
 * SyncBriefcaseRenameViewModel renames through the file-sync layer and reports a name clash
 * through ErrorMessage.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Intel.FileSync;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    /// <summary>
    /// Holds the briefcase sync setup data for a particular device.
    /// </summary>
    public class SyncSetupViewModel : ViewModelBase
    {
        private SyncViewModel syncVM;

        /// <summary>
        /// Gets the device for which we're setting up syncrhonization.
        /// </summary>
        public SyncDeviceViewModel DeviceViewModel {
            get;
            private set;
        }

        public ObservableCollection<SyncBriefcaseViewModel> SyncBriefcases {
            get;
            private set;
        }

        public ObservableCollection<BriefcaseListItem> BriefcaseListItems {
            get;
            private set;
        }

        public SyncDirection SyncDirection {
            get;
            set;
        }

        /// <summary>
        /// Read from the home view model on each access rather than stored, so it follows any
        /// change there.
        /// </summary>
        public DeviceNode LocalDevice {
            get { return App.HomeViewModel.LocalDevice; }
        }

        public DeviceNode RemoteDevice {
            get;
            private set;
        }

        /// <summary>
        /// Gets the SyncViewModel that contains all of the known briefcases.
        /// </summary>
        public SyncViewModel SyncViewModel {
            get { return syncVM; }
        }

        public SyncSetupViewModel(SyncViewModel syncVM, SyncDeviceViewModel deviceVM)
        {
            this.syncVM = syncVM;
            this.RemoteDevice = deviceVM.DeviceViewModel;
            this.DeviceViewModel = deviceVM;

            SyncBriefcases = new ObservableCollection<SyncBriefcaseViewModel>();
            BriefcaseListItems = new ObservableCollection<BriefcaseListItem>();

            SyncDirection = deviceVM.SyncJob.SyncDirection;
            // Records the Briefcase objects already in the job so the second loop can tick their
            // list items, matching by the set's default equality.
            var added = new HashSet<Intel.FileSync.Briefcase>();
            foreach (Briefcase b in deviceVM.SyncJob.Briefcases) {
                // Each job briefcase is turned into its view model through the home view model's
                // SyncViewModel.
                var bvm = App.HomeViewModel.SyncViewModel.GetBriefcaseVM(b);
                this.SyncBriefcases.Add(bvm);
                added.Add(b);
            }

            foreach (var bvm in App.HomeViewModel.SyncViewModel.GetBriefcaseVMs()) {
                bool check = added.Contains(bvm.Briefcase);
                this.BriefcaseListItems.Add(new BriefcaseListItem(this, bvm, check));
            }
        }

        public void Save()
        {
            // The direction is written first; the briefcase list is then rebuilt from
            // SyncBriefcases rather than merged with the job's old list.
            DeviceViewModel.SyncJob.SyncDirection = this.SyncDirection;
            MasterSyncJob job = DeviceViewModel.SyncJob;
            // replace list of synchronized briefcases
            foreach (var b in job.Briefcases)
                job.RemoveBriefcase(b);

            // Null entries are skipped, so only real view models add briefcases to the job.
            foreach (var bvm in SyncBriefcases) {
                if (bvm != null)
                    job.AddBriefcase(bvm.Briefcase);
            }
        }        
    }

    public class SyncBriefcaseRenameViewModel : ViewModelBase
    {
        private SyncBriefcaseViewModel briefcase;
        private string newName;
        private string errorMessage;

        public SyncBriefcaseRenameViewModel(SyncBriefcaseViewModel briefcase)
        {
            this.briefcase = briefcase;
            // Starts as the current name so the edit field opens filled in.
            this.newName = briefcase.Name;
        }

        public SyncBriefcaseViewModel Briefcase {
            get { return briefcase; }
        }

        public string NewName {
            get { return newName; }
            set { 
                newName = value;
                OnPropertyChanged("NewName");
            }
        }

        public string ErrorMessage {
            get { return errorMessage; }
            set {
                this.errorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        /// <summary>
        /// Returns true after the rename and the display refresh. An InvalidOperationException from
        /// Rename is treated as a duplicate name: it sets ErrorMessage and returns false, and the
        /// displayed name stays as it was.
        /// </summary>
        public bool Save() {
            try {
                briefcase.Briefcase.Rename(this.newName);
                // Runs only after Rename succeeds, so the shown name follows the underlying
                // briefcase.
                briefcase.UpdateName();
                return true;
            }
            catch (InvalidOperationException) {
                this.ErrorMessage = "A briefcase with that name already exists";
                return false;
            }
        }
    }
}
