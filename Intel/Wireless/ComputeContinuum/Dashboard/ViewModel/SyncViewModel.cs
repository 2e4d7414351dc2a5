/*
 * Backs the sync page. It picks one of three views (getting started, registration, main UI) from
 * the registration state, and builds briefcase and sync-device view-model lists together with
 * page-split copies for paged display. Briefcase creation and deletion go through the sync
 * manager, after which RefreshBriefcases rebuilds the lists. RefreshDevices keeps only
 * sync-capable device nodes and applies sync-enabled flags from a cached name set at once. It then
 * refreshes that set on a thread-pool thread and reapplies it on the UI thread. A wireless profile
 * record and a chat line entry coloured by sender type sit alongside.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    using System;
    using System.Windows;
    using System.Collections.Generic;
    using Intel.Wireless.ComputeContinuum.Dashboard.Common;
    using System.Linq;
    using System.Windows.Media;
    using System.Collections.ObjectModel;
    using MiniDashboardLib;
    using Intel.FileSync;
    using System.Threading;
    using Intel.FileSync.Utility;

    using Intel.Wireless.ComputeContinuum.Dashboard.View.Widgets;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;


    public class SyncViewModel : ViewModelBase
    {
        /// <summary>
        /// Caps briefcases for both CreateNewBriefcase and CanCreateNewBriefcase. With four per
        /// page, eight briefcases fill exactly two pages.
        /// </summary>
        private const int MaxBriefcaseCount = 8;
        private const int SyncDeviceCountPerPage = 4;
        private const int BriefcaseCountPerPage = 4;

        /// <summary>
        /// Index placeholder used by CreateNewBriefcaseVM, which tries indexes 0 to 7.
        /// </summary>
        private string DefaultBriefcaseNameFormat = "New Briefcase {0}";

        /// <summary>
        /// Names of devices the sync manager reports as sync devices. The set is created empty on
        /// first use, replaced as a whole by RefreshSyncDeviceList, and read by
        /// UpdateSyncDevicesFromCache.
        /// </summary>
        private HashSet<string> syncDeviceNameCache;

        public SyncViewModel(HomeViewModel homeViewModel, SyncManager syncManager)
        {
            this.syncManager = syncManager;
            this.homeViewModel = homeViewModel;

            this.SyncDevices = new ObservableCollection<SyncDeviceViewModel>();
            this.Briefcases = new ObservableCollection<SyncBriefcaseViewModel>();

            this.PaginatedBriefcases = new ObservableCollection<List<SyncBriefcaseViewModel>>();
            this.PaginatedSyncDevices = new ObservableCollection<List<SyncDeviceViewModel>>();

            // Load the Sync Properties Settings from application preferences
            Properties.Settings mySettingsProperty = Properties.Settings.Default;

            // If the user has not registered, show them "getting started"
            this.currentView = SyncPageView.GettingStarted;
            // The field is set directly rather than through CurrentView, so no change
            // notifications are raised during construction.
            if (!syncManager.IsRegistered)
            {
                this.currentView = SyncPageView.GettingStarted;
            }
            else
            {
                this.currentView = SyncPageView.MainUI;
            }

            this.ShowNoBriefcasesMsg = System.Windows.Visibility.Collapsed;
            this.ShowNoSyncDevicesOfflineMsg = System.Windows.Visibility.Collapsed;

            RefreshBriefcases();
        }

        private enum SyncPageView
        {
            GettingStarted,
            Register,
            MainUI,
        };

        /// <summary>
        /// The three Show* visibilities are computed from currentView, so the setter also raises
        /// change notifications for them.
        /// </summary>
        private SyncPageView CurrentView
        {
            get
            {
                return this.currentView;
            }
            set
            {
                this.currentView = value;
                OnPropertyChanged("CurrentView");
                OnPropertyChanged("ShowIntroductionMsg");
                OnPropertyChanged("ShowRegistrationMsg");
                OnPropertyChanged("ShowMainSyncUI");
            }
        }


        public System.Windows.Visibility ShowNoBriefcasesMsg
        {
            get
            {
                return showNoBriefcasesMsg;
            }
            private set
            {
                if (showNoBriefcasesMsg != value)
                {
                    showNoBriefcasesMsg = value;
                    OnPropertyChanged("ShowNoBriefcasesMsg");
                }
            }
        }

        public Briefcase CreateNewBriefcase(string name)
        {
            // Make sure we do not create more than the maximum number of briefcases
            HashSet<string> existingNames = new HashSet<string>(syncManager.GetBriefcases().Select((b) => b.Name));
            // Distinct names are counted, so briefcases that share a name count once. For example,
            // eight briefcases with two alike give 7, and creation still proceeds. Exactly eight
            // distinct names throws InvalidOperationException.
            if (existingNames.Count() == MaxBriefcaseCount)
            {
                throw new InvalidOperationException("Maximum number of briefcases already reached. Cannot create a new one.");
            }

            Briefcase newBriefcase = this.syncManager.CreateBriefcase(name);
            // Rebuilding the view-model lists makes the new briefcase appear in Briefcases and
            // PaginatedBriefcases.
            this.RefreshBriefcases();

            return newBriefcase;
        }

        public void DeleteBriefcase(SyncBriefcaseViewModel briefcase)
        {
            // Deletes through App.SyncManager, then rebuilds the lists from this view model's
            // syncManager.
            App.SyncManager.DeleteBriefcase(briefcase.Briefcase);
            this.RefreshBriefcases();
        }

        public bool CanCreateNewBriefcase
        {
            get
            {
                // Reflects the Briefcases collection as of the last RefreshBriefcases, not a fresh
                // query.
                return this.Briefcases.Count() < MaxBriefcaseCount;
            }
        }

        /// <summary>
        /// Creates a new SyncBriefcaseViewModel object that represents an empty, unallocated briefcase.
        /// Note that this is not a real briefcase object.
        /// </summary>
        public SyncBriefcaseViewModel CreateNewBriefcaseVM()
        {
            // inx is the briefcase count plus one, while RefreshBriefcases numbers real briefcases
            // from 0. With three briefcases (0, 1, 2), the placeholder gets 4.
            int inx = App.SyncManager.GetBriefcases().Count() + 1;

            // Find the first available new briefcase name
            HashSet<string> existingNames = new HashSet<string>(syncManager.GetBriefcases().Select((b) => b.Name));
            string name = null;
            // Takes the first unused name: with New Briefcase 0 and 1 taken, it stops at New
            // Briefcase 2. If all eight are taken, the loop ends holding New Briefcase 7, which is
            // an existing name.
            for (int i = 0; i < MaxBriefcaseCount; i++)
            {
                name = string.Format(this.DefaultBriefcaseNameFormat, i);
                if (!existingNames.Contains(name))
                    break;
            }

            // A null Briefcase marks this as a placeholder rather than a stored briefcase.
            return new SyncBriefcaseViewModel(null, name, inx);
        }

        public string RegisterFirstName { get; set; }
        public string RegisterLastName { get; set; }
        public string RegisterEmail { get; set; }

        public void Register()
        {
            // The names and email are written to application settings, with IsRegistered set and
            // saved, only when Register returns false. The view switches to the main UI in either
            // case.
            bool success = App.SyncManager.Register(this.RegisterFirstName, this.RegisterLastName, this.RegisterEmail);
            if (!success)
            {
                // store the user input data to properties manager
                Properties.Settings mySettingsProperty = Properties.Settings.Default;

                mySettingsProperty.RegisterFirstName = this.RegisterFirstName;
                mySettingsProperty.RegisterLastName = this.RegisterLastName;
                mySettingsProperty.RegisterEmail = this.RegisterEmail;

                // store the user in the registered list
                mySettingsProperty.IsRegistered = true;

                // save the changes to disk
                mySettingsProperty.Save();
            }

            this.CurrentView = SyncPageView.MainUI;
        }

        public Visibility ShowNoSyncDevicesMsg
        {
            // Computed from SyncDevices, so UpdateUI raises its change notification after the list
            // is rebuilt.
            get { return (this.SyncDevices.Count() == 0) ? Visibility.Visible : Visibility.Collapsed; }
        }

        public Visibility ShowNoSyncDevicesOfflineMsg
        {
            get
            {
                return showNoSyncDevicesOfflineMsg;
            }
            set
            {
                if (showNoSyncDevicesOfflineMsg != value)
                {
                    showNoSyncDevicesOfflineMsg = value;
                    OnPropertyChanged("ShowNoSyncDevicesOfflineMsg");
                }
            }
        }

        public Visibility ShowIntroductionMsg
        {
            get { return (this.currentView == SyncPageView.GettingStarted) ? Visibility.Visible : Visibility.Collapsed; }
        }

        public Visibility ShowRegistrationMsg
        {
            get { return (this.currentView == SyncPageView.Register) ? Visibility.Visible : Visibility.Collapsed; }
        }

        public Visibility ShowMainSyncUI
        {
            get { return (this.currentView == SyncPageView.MainUI) ? Visibility.Visible : Visibility.Collapsed; }
        }

        private void UpdateUI()
        {
            OnPropertyChanged("ShowNoSyncDevicesMsg");
            OnPropertyChanged("ShowNoSyncDevicesOfflineMsg");
        }

        /// <summary>
        /// Rebuilt in full by RefreshBriefcases; each list is one page produced by GetPages with
        /// BriefcaseCountPerPage.
        /// </summary>
        public ObservableCollection<List<SyncBriefcaseViewModel>> PaginatedBriefcases { get; private set; }

        public ObservableCollection<List<SyncDeviceViewModel>> PaginatedSyncDevices { get; private set; }

        public void NavigateToRegisterPage()
        {
            this.CurrentView = SyncPageView.Register;
        }

        public void NavigateBack()
        {
            App.HomeView.DeviceTabs.NavigateToPreviousTab();
        }

        public void RefreshDevices(IEnumerable<DeviceNode> nodes)
        {
            // Stores the nodes, then rebuilds SyncDevices from scratch, keeping only nodes whose
            // device reports IsSyncDevice.
            this.deviceNodes = nodes;
            this.SyncDevices.Clear();
            foreach (DeviceNode node in nodes)
            {
                if (node.Device.IsSyncDevice)
                {
                    SyncDeviceViewModel svm = null;
                    MasterSyncJob job = syncManager.GetSyncJob(node.Device.MiniDashDevice.DeviceUID);       // may be null

                    svm = new SyncDeviceViewModel(this, node, job);
                    this.SyncDevices.Add(svm);
                }
            }

            // The paged copy is regenerated after SyncDevices is complete, so both lists hold the
            // same devices.
            this.PaginatedSyncDevices.Clear();
            foreach (List<SyncDeviceViewModel> page in this.SyncDevices.GetPages(SyncDeviceCountPerPage))
            {
                this.PaginatedSyncDevices.Add(page);
            }

            // Cached names are applied first so the flags appear at once from the last known set.
            // The background refresh then updates them when it completes.
            this.UpdateSyncDevicesFromCache();
            this.BeginRefreshSyncDeviceList();
            this.UpdateUI();
        }

        public IEnumerable<SyncBriefcaseViewModel> GetBriefcaseVMs()
        {
            return this.Briefcases;
        }

        /// <summary>
        /// return the view model corresponding to the given briefcase object.
        /// </summary>
        public SyncBriefcaseViewModel GetBriefcaseVM(Briefcase bc)
        {
            // Returns null when no view model wraps a briefcase equal to bc.
            return this.Briefcases.FirstOrDefault((i) => i.Briefcase.Equals(bc));
        }

        #region Private Members
        public void RefreshBriefcases()
        {
            var bcs = this.syncManager.GetBriefcases();

            // Indexes run from 0, in the order GetBriefcases returns the briefcases.
            this.Briefcases.Clear();
            int count = 0;
            foreach (Briefcase bc in bcs)
            {
                this.Briefcases.Add(new SyncBriefcaseViewModel(bc, bc.Name, count++));
            }

            this.PaginatedBriefcases.Clear();
            foreach (List<SyncBriefcaseViewModel> page in this.Briefcases.GetPages(BriefcaseCountPerPage))
            {
                this.PaginatedBriefcases.Add(page);
            }

            // The empty-list message is shown only when there are no briefcases.
            this.ShowNoBriefcasesMsg = this.Briefcases.Any() ? Visibility.Collapsed : Visibility.Visible;
        }

        private void UpdateSyncDevicesFromCache()
        {
            // Until the first background refresh finishes, the empty cache marks every device as
            // not sync-enabled.
            if (syncDeviceNameCache == null)
                syncDeviceNameCache = new HashSet<string>();

            foreach (SyncDeviceViewModel device in this.SyncDevices)
            {
                // Matches by the MiniDashDevice name, so devices sharing a name share the same
                // flag.
                string deviceName = device.DeviceViewModel.Device.MiniDashDevice.Name;
                device.IsSyncEnabled = syncDeviceNameCache.Contains(deviceName);
            }
        }

        private void BeginRefreshSyncDeviceList()
        {
            // Returns at once; RefreshSyncDeviceList runs on a thread-pool thread.
            ThreadPool.QueueUserWorkItem(RefreshSyncDeviceList);
        }

        /// <summary>
        /// Runs on a thread-pool thread and updates IsSyncEnabled on the UI thread.
        /// </summary>
        private void RefreshSyncDeviceList(object state)
        {
            // ToList runs the query on the worker thread. The new set is assigned as a single
            // reference, so the UI thread sees either the old set or the complete new one.
            // Applying the flags is queued on the dispatcher so that it runs on the UI thread.
            var deviceNames = syncManager.GetSyncDeviceNames().ToList();
            this.syncDeviceNameCache = new HashSet<string>(deviceNames);
            Application.Current.Dispatcher.BeginInvoke(new Action(UpdateSyncDevicesFromCache));
        }

        public bool ShowOfflineDevices
        {
            get
            {
                return this.showOfflineDevices;
            }
            set
            {
                // Raises a change notification only when the value actually changes.
                if (this.showOfflineDevices != value)
                {
                    this.showOfflineDevices = value;
                    OnPropertyChanged("ShowOfflineDevices");
                }
            }
        }

        public ObservableCollection<SyncDeviceViewModel> SyncDevices { get; private set; }
        public ObservableCollection<SyncBriefcaseViewModel> Briefcases { get; private set; }

        private Visibility showNoBriefcasesMsg = Visibility.Collapsed;
        private bool showOfflineDevices;

        private SyncManager syncManager;
        private IEnumerable<DeviceNode> deviceNodes;
        private HomeViewModel homeViewModel;

        private SyncPageView currentView;

        private Visibility showNoSyncDevicesOfflineMsg;
        #endregion Private Members
    }

    /// <summary>
    /// Holds one wireless profile's settings; every property has a private setter and is set only
    /// by the constructor.
    /// </summary>
    public class Profile
    {
        public Profile(
            string ssid,
            Enum_IntelAuthMode authMode,
            Enum_IntelAlgorithm algo,
            Enum_IntelUserAlgorithm userAlgo,
            ushort keyID,
            string psk,
            string pskPassphrase,
            string secondaryKey,
            string wep1)
        {
            this.SSID = ssid;
            this.AuthMode = authMode;
            this.Algorithm = algo;
            this.UserAlgorithm = userAlgo;
            this.KeyId = keyID;
            this.Psk = psk;
            this.PskPassphrase = pskPassphrase;
            this.SecondaryKey = secondaryKey;
            this.Wep1 = wep1;
        }

        public string GetSSIDName()
        {
            if (!string.IsNullOrEmpty(this.SSID))
            {
                return this.SSID;
            }
            return "<none>";
        }

        public string SSID { get; private set; }
        public Enum_IntelAuthMode AuthMode { get; private set; }
        public Enum_IntelAlgorithm Algorithm { get; private set; }
        public Enum_IntelUserAlgorithm UserAlgorithm { get; private set; }
        public ushort KeyId { get; private set; }
        public string Psk { get; private set; }
        public string PskPassphrase { get; private set; }
        public string SecondaryKey { get; private set; }
        public string Wep1 { get; private set; }
    }

    public class ChatLineEntry
    {
        public string UserName { get; set; }
        public string Message { get; set; }
        public DateTime TimeStamp { get; set; }
        public Brush TextColor { get; set; }
        public bool IsSystem { get; set; }

        public ChatLineEntry(string user, string message, ChatEntryType type)
        {
            this.UserName = user;
            this.Message = message;
            // Stamped with local time at construction.
            this.TimeStamp = System.DateTime.Now;
            this.IsSystem = false;

            // Any ChatEntryType value other than the three listed leaves TextColor null.
            switch (type)
            {
                case ChatEntryType.Local:
                    this.TextColor = new SolidColorBrush(mLocalUserColor);
                    break;

                case ChatEntryType.Remote:
                    this.TextColor = new SolidColorBrush(mRemoteUserColor);
                    break;

                case ChatEntryType.System:
                    this.IsSystem = true;
                    this.TextColor = new SolidColorBrush(mSystemMessageColor);
                    break;
            }
        }

        /// <summary>
        /// Opaque black for local users and opaque blue for remote users; FromRgb also gives the
        /// system colour full alpha.
        /// </summary>
        private static System.Windows.Media.Color mLocalUserColor = System.Windows.Media.Color.FromArgb(255, 0, 0, 0);
        private static System.Windows.Media.Color mRemoteUserColor = System.Windows.Media.Color.FromArgb(255, 0, 0, 255);
        private static System.Windows.Media.Color mSystemMessageColor = System.Windows.Media.Color.FromRgb(255, 128, 64);
    }
}
