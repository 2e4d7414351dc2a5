namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Intel.FileSync;

    /// <summary>
    /// Holds the name and folders of a new briefcase until Save creates it.
    /// </summary>
    public class SyncBriefcaseManagementViewModel : ViewModelBase
    {
        private string name;
        private string errorMessage;

        public SyncBriefcaseManagementViewModel(SyncBriefcaseViewModel briefcase)
        {
            this.Briefcase = briefcase;
            this.name = briefcase.Name;
            this.Folders = new ObservableCollection<string>(briefcase.BriefcaseItems.Select(i => i.Path));
        }

        public SyncBriefcaseViewModel Briefcase { get; private set; }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Local folders the briefcase will sync.
        /// </summary>
        public ObservableCollection<string> Folders { get; private set; }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set
            {
                errorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        /// <summary>
        /// Creates the briefcase with its folders. Returns false, with the reason in ErrorMessage,
        /// when the name is taken or no more briefcases may be made.
        /// </summary>
        public bool Save()
        {
            try
            {
                Briefcase briefcase = App.HomeViewModel.SyncViewModel.CreateNewBriefcase(this.Name.Trim());
                foreach (string folder in this.Folders)
                {
                    briefcase.AddItem(folder);
                }
                App.HomeViewModel.SyncViewModel.RefreshBriefcases();
                return true;
            }
            catch (InvalidOperationException ex)
            {
                this.ErrorMessage = ex.Message;
                return false;
            }
        }
    }
}
