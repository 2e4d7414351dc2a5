/*
 * Builds what the home window shows from the shared data store, the favorites and the current
 * filters. Device list, favorites and local-service change events, and each applied filter, run
 * Update. Update rebuilds the unfiltered device nodes, refills the Nearby and Favorites
 * collections in place and hands every node to the sync view model. A connection status change
 * instead swaps the device inside its existing view model. Radio and hotspot events only re-raise
 * the switch properties, which read the PAN library live, and taskbar flashing goes through the
 * Win32 FlashWindowEx call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using MiniDashboardLib;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;
using Intel.Wireless.ComputeContinuum.Dashboard.View.DialogEmbedded;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    /// <summary>
    /// The view model of the home window: the nearby and favorites lists as the current filters
    /// show them, the local device, the switches and the main menu commands.
    /// </summary>
    public class HomeViewModel : ViewModelBase
    {
        #region Window flashing

        /// <summary>
        /// Laid out sequentially to match the native structure FlashWindowEx reads; uCount and
        /// dwTimeout stay zero, leaving the flash count and rate to the system.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        private const uint FLASHW_STOP = 0;
        /// <summary>
        /// Flashes both the caption and the taskbar button.
        /// </summary>
        private const uint FLASHW_ALL = 3;
        /// <summary>
        /// Keeps flashing until the window comes to the foreground; Flash ORs it with FLASHW_ALL,
        /// giving 15.
        /// </summary>
        private const uint FLASHW_TIMERNOFG = 12;

        [DllImport("user32.dll")]
        private static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        #endregion

        /// <summary>
        /// Replaced by a new list on each Update, so a node taken from it earlier is not the one
        /// later shown.
        /// </summary>
        private List<DeviceNode> _deviceNodes = new List<DeviceNode>();
        /// <summary>
        /// Kept across updates and rebuilt only when the data store's local device view model
        /// changes.
        /// </summary>
        private DeviceNode _localDevice;

        public HomeViewModel()
        {
            CurrentFilters = new CurrentFilters();
            NearbyNodes = new ObservableCollection<Node>();
            FavoriteNodes = new ObservableCollection<Node>();
            // The sync view model gets this view model and is refreshed at the end of each Update.
            SyncViewModel = new SyncViewModel(this, App.SyncManager);

            AboutCommand = new RelayCommand(x => CCDashDialog.ShowAboutDlg());
            ExitCommand = new RelayCommand(x => ApplicationCommands.Close.Execute(null, App.HomeView));
            OptionsCommand = new RelayCommand(x => ExecuteOptions());
            StartAddLegacyDeviceBranchCommand = new RelayCommand(x => ExecuteStartAddLegacyDeviceBranch());
            ApplyFilterCommand = new RelayCommand(ExecuteApplyFilter);
            RefreshCommand = new RelayCommand(x => App.PanLibrary.StartScan());
            // The second lambda is the CanExecute check: the hotspot can be toggled only while the
            // hardware radio is on.
            ToggleHotSpotCommand = new RelayCommand(x => App.PanLibrary.IsHotSpotEnabled = !App.PanLibrary.IsHotSpotEnabled, x => App.PanLibrary.IsHardwareRadioEnabled);
            ToggleMyWiFiCommand = new RelayCommand(x => App.PanLibrary.IsMyWiFiEnabled = !App.PanLibrary.IsMyWiFiEnabled);

            // Handlers are attached before the device list is reloaded and the scan starts, so
            // changes those cause already rebuild the lists.
            App.DataStore.DeviceListChangedEvent += (sender, args) => Update();
            // A connection status change rebuilds nothing; only the affected device's tile
            // refreshes.
            App.DataStore.ConnectionStatusChangedEvent += (sender, args) => RefreshDevice(args.ChangedService.Device);
            App.DataStore.LocalServiceEnabledStateChangedEvent += (sender, args) => Update();
            App.Favorites.FavoriteInfoChangedEvent += (reason, node) => Update();
            // These only make bindings reread the live PAN library values.
            App.PanLibrary.RadioChangedEvent += () => OnPropertyChanged("IsMyWiFiEnabled");
            App.PanLibrary.HotSpotChangedEvent += () => OnPropertyChanged("IsHotSpotEnabled");

            // Take the devices the engine already knows, then look for more.
            App.DataStore.ReinitDeviceList();
            Update();
            App.PanLibrary.StartScan();
        }

        #region Properties

        public CurrentFilters CurrentFilters { get; private set; }

        /// <summary>
        /// Every known device, unfiltered.
        /// </summary>
        public IEnumerable<DeviceNode> DeviceNodes
        {
            // The list of the last Update, exposed read-only.
            get { return _deviceNodes; }
        }

        /// <summary>
        /// What the Nearby tab shows: devices, or category folders while grouping by type.
        /// </summary>
        public ObservableCollection<Node> NearbyNodes { get; private set; }

        /// <summary>
        /// What the Favorites tab shows: at the top the groups and the devices of the root folder,
        /// inside a group its devices.
        /// </summary>
        public ObservableCollection<Node> FavoriteNodes { get; private set; }

        public DeviceNode LocalDevice
        {
            get { return _localDevice; }
        }

        public SyncViewModel SyncViewModel { get; private set; }

        public bool IsMyWiFiEnabled
        {
            get { return App.PanLibrary.IsMyWiFiEnabled; }
        }

        public bool IsHotSpotEnabled
        {
            get { return App.PanLibrary.IsHotSpotEnabled; }
        }

        public ICommand AboutCommand { get; private set; }
        public ICommand ExitCommand { get; private set; }
        public ICommand OptionsCommand { get; private set; }
        public ICommand StartAddLegacyDeviceBranchCommand { get; private set; }
        /// <summary>
        /// The parameter is object[] { filter name (a FilterType name), value }.
        /// </summary>
        public ICommand ApplyFilterCommand { get; private set; }
        public ICommand RefreshCommand { get; private set; }
        public ICommand ToggleHotSpotCommand { get; private set; }
        public ICommand ToggleMyWiFiCommand { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the lists from the data store, the favorites and the current filters.
        /// </summary>
        public void Update()
        {
            // One node per data-store view model; the nodes wrap the existing view models, so each
            // tile's state carries over the rebuild.
            _deviceNodes = App.DataStore.AllDevices.Select(dvm => new DeviceNode(dvm)).ToList();

            // Compared by reference; raising LocalDevice only when the view model differs keeps
            // its bindings from resetting on every update.
            if (_localDevice == null || _localDevice.DVM != App.DataStore.LocalDevice)
            {
                _localDevice = new DeviceNode(App.DataStore.LocalDevice);
                OnPropertyChanged("LocalDevice");
            }

            // Cleared and refilled in place, so the bound collection stays the same object.
            NearbyNodes.Clear();
            // Folders appear only while grouping is on and no category is open; with a category
            // open, the device list of the else branch is shown as IsShownInNearby filters it.
            if (CurrentFilters.GetCategoryFolders && CurrentFilters.CurrentlyOpenedCategoryFolder == DeviceCategory.None)
            {
                // One folder per distinct category among the devices that pass the Nearby filter;
                // for example, three shown devices of categories A, B and A give two folders.
                foreach (DeviceCategory category in _deviceNodes.Where(n => CurrentFilters.IsShownInNearby(n.DVM)).Select(n => n.Device.Category).Distinct())
                {
                    NearbyNodes.Add(new CategoryFolderNode(category));
                }
            }
            else
            {
                foreach (DeviceNode node in _deviceNodes.Where(n => CurrentFilters.IsShownInNearby(n.DVM)))
                {
                    NearbyNodes.Add(node);
                }
            }

            FavoriteNodes.Clear();
            // The default id means the top level: the groups are listed first, then the root
            // folder's devices.
            int openedFolderID = CurrentFilters.CurrentlyOpenedFavoritesFolderId;
            if (openedFolderID == CurrentFilters.DEFAULT_CurrentlyOpenedFavoritesFolderId)
            {
                // The root folder is left out as a group, since its devices are listed directly.
                foreach (KeyValuePair<int, string> folder in App.Favorites.FavoriteFolders.Where(f => f.Key != App.Favorites.DefaultRootFolderID))
                {
                    FavoriteNodes.Add(new FavoriteFolderNode(folder.Key, folder.Value));
                }
                // From here the root folder's id stands for the top level in the device filter
                // below.
                openedFolderID = App.Favorites.DefaultRootFolderID;
            }
            // A device is listed only if it passes the favorites filter and its folder ids include
            // the opened folder; those ids are read from the favorites store for each device.
            foreach (DeviceNode node in _deviceNodes.Where(n => CurrentFilters.IsShownInFavorites(n.DVM) && n.BelongsToFavoriteFolders.Contains(openedFolderID)))
            {
                FavoriteNodes.Add(node);
            }

            // The sync view model gets every device, not the filtered lists.
            SyncViewModel.RefreshDevices(_deviceNodes);
        }

        /// <summary>
        /// A connection of the device changed: its tile takes the device's current services and
        /// states.
        /// </summary>
        private void RefreshDevice(Device device)
        {
            // If the data store does not know the device, nothing changes.
            NodeViewModel dvm = App.DataStore.FindDevice(device);
            if (dvm != null)
            {
                // Setting a new CCDevice through the setter raises change notifications for every
                // tile state.
                dvm.Device = new CCDevice(device);
            }
        }

        public Node FindDeviceNode(string deviceUid)
        {
            // Searches the nodes of the last Update; null when no device has that UID.
            return _deviceNodes.FirstOrDefault(n => n.Device.CCDeviceUID == deviceUid);
        }

        public int GetDeviceCount()
        {
            // Counts the data store now, so it can differ from the nodes of the last Update.
            return App.DataStore.AllDevices.Count();
        }

        public bool IsFavoriteFolderEmpty(FavoriteFolderNode favoriteFolderNode)
        {
            // Looks at every device regardless of the current filters, so a folder whose devices
            // are all filtered out is still not empty.
            return !_deviceNodes.Any(n => n.BelongsToFavoriteFolders.Contains(favoriteFolderNode.FavoriteFolderID));
        }

        /// <summary>
        /// Flashes the home window's taskbar button until the window comes to the front.
        /// </summary>
        public void Flash()
        {
            FlashHomeView(FLASHW_ALL | FLASHW_TIMERNOFG);
        }

        public void StopFlash()
        {
            // Zero flags stop a flash that Flash started.
            FlashHomeView(FLASHW_STOP);
        }

        private void FlashHomeView(uint flags)
        {
            // Nothing to flash before the home window exists.
            if (App.HomeView == null)
            {
                return;
            }
            FLASHWINFO info = new FLASHWINFO();
            // FlashWindowEx requires cbSize to be the structure's size: 20 bytes in a 32-bit
            // process, 32 in a 64-bit one because of padding around the handle.
            info.cbSize = (uint)Marshal.SizeOf(info);
            info.hwnd = new WindowInteropHelper(App.HomeView).Handle;
            info.dwFlags = flags;
            // The return value, which tells whether the window was active before the call, is
            // ignored.
            FlashWindowEx(ref info);
        }

        private void ExecuteApplyFilter(object parameter)
        {
            // Example: { "Range", 5 } parses to FilterType.Range and sets Range to 5. A name that
            // is not a FilterType member makes Enum.Parse throw, and each value is unboxed, so it
            // must be boxed as exactly the target type, an int rather than a long.
            object[] filter = (object[])parameter;
            switch ((FilterType)Enum.Parse(typeof(FilterType), (string)filter[0]))
            {
                case FilterType.GetCategoryFolders:
                    CurrentFilters.GetCategoryFolders = (bool)filter[1];
                    break;
                case FilterType.CurrentlyOpenedCategoryFolder:
                    CurrentFilters.CurrentlyOpenedCategoryFolder = (DeviceCategory)filter[1];
                    break;
                case FilterType.IncludeOfflineFavorites:
                    CurrentFilters.IncludeOfflineFavorites = (bool)filter[1];
                    break;
                case FilterType.SearchString:
                    CurrentFilters.SearchString = (string)filter[1];
                    break;
                case FilterType.Range:
                    CurrentFilters.Range = (int)filter[1];
                    break;
                case FilterType.CurrentlyOpenedFavoritesFolderId:
                    CurrentFilters.CurrentlyOpenedFavoritesFolderId = (int)filter[1];
                    break;
            }
            // Every call, including one whose filter matches no case, ends in a full rebuild.
            Update();
        }

        /// <summary>
        /// The options are the download folder.
        /// </summary>
        private void ExecuteOptions()
        {
            string downloadFolder;
            // The folder is stored only when the user saves; any other button leaves it unchanged.
            if (CCDashDialog.ShowSetDownloadFolderDlg(out downloadFolder, false) == DialogButtonType.Save)
            {
                App.DB.DownloadFolder = downloadFolder;
            }
        }

        /// <summary>
        /// Asks how to add the legacy device, then opens that method's dialog.
        /// </summary>
        private void ExecuteStartAddLegacyDeviceBranch()
        {
            AddLegacyDeviceMethodsDialog methodsDialog = new AddLegacyDeviceMethodsDialog();
            methodsDialog.ShowDialog();
            // Close means the user left without choosing a method.
            if (methodsDialog.DialogResult == DialogButtonType.Close)
            {
                return;
            }

            // Each method opens its own modal dialog; a value matched by no case opens nothing.
            switch (methodsDialog.SelectedMethod)
            {
                case AddLegacyDeviceMethodsDialog.AddLegacyDeviceMethod.Pin:
                    new AddLegacyDevicePinDialog().ShowDialog();
                    break;
                case AddLegacyDeviceMethodsDialog.AddLegacyDeviceMethod.PushButton:
                    new AddLegacyDevicePushButtonDialog().ShowDialog();
                    break;
                case AddLegacyDeviceMethodsDialog.AddLegacyDeviceMethod.Manual:
                    AddLegacyDeviceManuallyContent manualContent = new AddLegacyDeviceManuallyContent();
                    manualContent.DataContext = new AddLegacyDeviceManuallyViewModel();
                    // The title comes from the application resources; FindResource throws if the
                    // key is missing.
                    BaseDialog manualDialog = new BaseDialog((string)Application.Current.FindResource("Dlg_Title_AddLegacyDevice_Manual"), DialogButtonType.Close, DialogButtonType.NONE, DialogButtonType.NONE, manualContent);
                    // Owned by the main window, so it stays above it.
                    manualDialog.Owner = Application.Current.MainWindow;
                    manualDialog.ShowDialog();
                    break;
            }
        }

        #endregion
    }
}
