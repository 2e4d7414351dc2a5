/*
 * Runs the dashboard as a single instance: it takes a named mutex at startup, and if another
 * instance already holds it, it broadcasts a registered window message and shuts down. The first
 * instance starts a sync server and checks each client's credentials against the settings. For
 * each negotiated job it shows an invitation dialog on the UI thread, then a preview window. It
 * then loads the app and emoticon databases, builds the services over one shared engine
 * controller, shows the home view and asks for a computer name until one has been recorded. The
 * static properties stay null until OnStartup has run Initialize.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Intel.FileSync;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.Database;
using Intel.Wireless.ComputeContinuum.Dashboard.Interface;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;
using Intel.Wireless.ComputeContinuum.Dashboard.View;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
using MiniDashboardLib;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;

namespace Intel.Wireless.ComputeContinuum.Dashboard
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Posting to this handle value delivers the message to every top-level window on the
        /// desktop.
        /// </summary>
        private const Int32 HWND_BROADCAST = 0xffff;

        /// <summary>
        /// RegisterWindowMessage returns the same ID for the same string in every process, so a
        /// second instance and the running one agree on this value.
        /// </summary>
        public static readonly int WM_OPENCCDASH = RegisterWindowMessage("WM_OPENCCDASH");

        public enum TabName { Nearby, Favorite, WCIDN };

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "PostMessage")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "RegisterWindowMessage")]
        public static extern int RegisterWindowMessage(string message);

        private static Mutex _mutex;
        private bool _createdMutex;
        private static HomeView hv;

        public App()
        {
            // Catches exceptions from any thread; they are logged, but this handler does not stop
            // the process from terminating.
            AppDomain.CurrentDomain.UnhandledException += App_UnhandledException;
        }

        public static HomeView HomeView { get { return hv; } }

        public static void SelectTabItem(TabName tabItem)
        {
            // The enum value is used directly as the tab index (Nearby 0, Favorite 1, WCIDN 2), so
            // it must match the tab order in the view. This needs hv, which is set by
            // ShowHomeView.
            hv.DeviceTabs.tabControl.SelectedIndex = (int)tabItem;
        }
        #region Properties

        public static FavoriteHelper Favorites { get; private set; }
        internal static AppDB DB { get; private set; }
        internal static EmoticonDB Emoticons { get; private set; }
        public static IDataStore DataStore { get; private set; }
        public static IServiceController ServiceController { get; private set; }
        public static IPanLibrary PanLibrary { get; private set; }
        public static HomeViewModel HomeViewModel { get; private set; }
        public static SyncManager SyncManager { get; private set; }

        #endregion

        #region Event Handlers
        protected override void OnStartup(StartupEventArgs e)
        {
            if (IsAlreadyRunning()) // Only allow one instance at a time.
            {
                // Any window registered for WM_OPENCCDASH can react to this broadcast; the new
                // process then exits without initializing anything.
                PostMessage((IntPtr)HWND_BROADCAST, WM_OPENCCDASH, IntPtr.Zero, IntPtr.Zero);
                Application.Current.Shutdown();
                return;
            }
            // Attached only after the single-instance check, so a shut-down duplicate never
            // installs it.
            this.DispatcherUnhandledException += App_DispatcherUnhandledException;

            base.OnStartup(e);

            // Marks this process as the mutex owner, so OnExit knows to release it.
            _createdMutex = true;
            SyncManager = new SyncManager();
            SyncManager.ConnectionReceived += SyncManager_ConnectionReceived;
            SyncManager.AuthenticateClient += SyncManager_AuthenticateClient;

            var sw = Stopwatch.StartNew();
            SyncManager.StartServer();
            sw.Stop();

            Initialize();
        }

        private void SyncManager_AuthenticateClient(object source, AuthenticationCheckEventArgs args)
        {
            var settings = Intel.Wireless.ComputeContinuum.Dashboard.Properties.Settings.Default;

            if (settings.NoSyncAuthentication)
            {
                // With authentication off, only a client sending both an empty username and an
                // empty password is accepted.
                bool credentialsAreEmpty = args.Credentials.Username == "" && args.Credentials.Password == "";
                args.IsValidCredentials = credentialsAreEmpty;
            }
            else
            {
                // The UTF-8 password is hashed with SHA-256, and the 32-byte digest is
                // Base64-encoded into a 44-character string. That string is compared to the stored
                // hash, while the username is compared exactly and case-sensitively.
                var inputBytes = UTF8Encoding.UTF8.GetBytes(args.Credentials.Password);
                var computedHash = SHA256.Create().ComputeHash(inputBytes);
                var base64ComputedHash = Convert.ToBase64String(computedHash);

                bool isValid = args.Credentials.Username == settings.SyncUsername
                    && base64ComputedHash == settings.SyncPasswordHash;
                args.IsValidCredentials = isValid;
            }
        }

        private void SyncManager_ConnectionReceived(object sender, ConnectionEventArgs args)
        {
            var syncJob = args.SyncJob;
            syncJob.NegotiateFolders += syncJob_NegotiateFolders;

            // Every incoming connection is accepted here; the user accepts or declines later,
            // during folder negotiation.
            args.AcceptConnection = true;
        }

        /// <summary>
        /// Just after connecting to an external computer to start the sync, the server computer calls this method to
        /// establish which folders on the local machine (server) and external computer (client) will be used for syncing.
        /// It is on this call that the servers can control the remote path, local path and confirm that connection
        /// should start.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="args"></param>
        void syncJob_NegotiateFolders(object source, NegotiateFoldersEventArgs args)
        {
            var syncJob = args.SyncJob;

            // Invoke blocks the calling sync thread until the modal dialog closes, so ContinueSync
            // is set before this handler returns.
            Dispatcher.Invoke(() =>
            {

                var invitationDlgVM = new SyncInviteViewModel(args.SyncJob, args.RemoteBriefcases);

                var dlgContent = new SyncInvitationDialogContent();
                dlgContent.DataContext = invitationDlgVM;

                var dlg = new BaseDialog("Sync Invitation", DialogButtonType.EstablishConnection, DialogButtonType.Decline, DialogButtonType.NONE, dlgContent);
                dlg.Owner = Application.Current.MainWindow;
                dlg.ShowDialog();

                bool canContinue = dlg.DialogResult == DialogButtonType.EstablishConnection;
                args.ContinueSync = canContinue;
                // A declined invitation opens no preview.
                if (!canContinue)
                    return;

                // BeginInvoke queues the preview to run after the current Invoke completes, so the
                // negotiation can finish without waiting for the preview window.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    string remoteDeviceName = syncJob.Name;
                    // Matches the job name to a device by case-insensitive name; deviceNode is
                    // null when no device matches and is passed on as is.
                    var deviceNode = HomeViewModel.DeviceNodes.FirstOrDefault(
                        delegate(DeviceNode d)
                        {
                            return string.Compare(d.Device.MiniDashDevice.Name, remoteDeviceName, ignoreCase: true) == 0;
                        });

                    var syncPreviewVM = new SyncPreviewViewModel(deviceNode, syncJob, syncing: true);

                    var dialog = new Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs.SyncPreviewView() { Owner = Application.Current.MainWindow, DataContext = syncPreviewVM };
                    dialog.Show();

                }));

            });
        }

        #endregion

        #region Methods

        /// <summary>
        /// Order matters: the DB must be loaded before IsAdvertisedNameSet is read, and DataStore
        /// must exist before the name dialog reads LocalDeviceNode.
        /// </summary>
        private void Initialize()
        {
            DB = new AppDB();
            DB.LoadDB();

            Emoticons = new EmoticonDB();
            Emoticons.LoadDB();

            Favorites = new FavoriteHelper();
            // One engine controller is the local device; the three share it.
            var controller = new MiniDashboardLib.Controller();
            PanLibrary = new PanLibrary(controller);
            DataStore = new DataStore(controller);
            ServiceController = new ServiceController(controller);

            ShowHomeView();

            if (!DB.IsAdvertisedNameSet)
                ShowNameYourComputerDialog();

            var dash = new MiniDashboardLib.Controller();
            dash.DashboardReady(forceReady: true);

        }

        protected override void OnExit(ExitEventArgs e)
        {
            if (_createdMutex)
            {
                // Only the instance that created and owns the mutex releases it, on the same UI
                // thread that acquired it.
                _mutex.ReleaseMutex();
            }

            base.OnExit(e);
        }

        private bool IsAlreadyRunning()
        {
            bool result;
            // Requests initial ownership; result is true only when this call created the mutex, so
            // false means another process in the session already holds it.
            _mutex = new Mutex(true, "Local\\{4ABE41E9-B215-488B-B1FB-FE3434104CAD}", out result);

            GC.KeepAlive(_mutex);

            return !result;
        }

        private void ShowHomeView()
        {
            HomeViewModel = new HomeViewModel();

            hv = new HomeView();
            hv.DataContext = HomeViewModel;
            hv.Show();
        }

        private void ShowNameYourComputerDialog()
        {
            string newName = "";
            DialogButtonType result = CCDashDialog.ShowSetComputerNameDlg(DataStore.LocalDeviceNode, out newName, false);
            if (result == DialogButtonType.Save)
            {
                PanLibrary.AdvertisedName = (newName);
            }
            // The flag is set whether the user saved a name or not, so a cancelled dialog is not
            // shown again.
            DB.IsAdvertisedNameSet = true;
        }

        static void App_UnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            var ex = (Exception)args.ExceptionObject;

            LogException(ex);
        }

        static void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs args)
        {
            var ex = args.Exception;

            LogException(ex);
            // Marking the exception handled keeps the application running after it is logged.
            args.Handled = true;
        }

        static void LogException(Exception e)
        {
            // Recurses down to the innermost exception and logs only that one, so the outer
            // wrappers' messages and stack traces are dropped.
            if (e.InnerException != null)
            {
                LogException(e.InnerException);
                return;
            }
            Log.WriteToLog(string.Format("Unhandled Exception Caught: '{0}' {1}", e.Message, e.StackTrace), Enum_LogEntrySeverity.LogError);
        }
        #endregion
    }
}
