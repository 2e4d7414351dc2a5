/*
 * Code-behind for the sync page. Routed command handlers and click handlers take the bound item
 * from the event (a SyncDeviceViewModel or SyncBriefcaseViewModel), build a new view model from it
 * and show a window or BaseDialog owned by the main window. Starting a sync opens a non-modal
 * preview and subscribes to the job's Authenticate event, whose handler prompts for a login on the
 * UI thread. Handlers that use the page's own SyncViewModel read it from DataContext each time, so
 * they expect the page to be bound to one.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.View
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;
    using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
    using System.Windows.Media.Animation;
    using PixelLab.Wpf;

    using MiniDashboardLib;
    using System.Windows.Controls.Primitives;
    using Intel.FileSync;
    using Intel.FileSync.Data.DataModel;
    using Intel.Wireless.ComputeContinuum.Dashboard.Properties;
    using Intel.Wireless.ComputeContinuum.Dashboard.View.DialogEmbedded;
    using Intel.Wireless.ComputeContinuum.Dashboard.Service;
    using Intel.Wireless.ComputeContinuum.Dashboard.Common;

    public partial class SyncView : UserControl
    {
        #region Setup

        public SyncView()
        {
            InitializeComponent();
        }

        #endregion

        //////////////////////////
        // Private members 

        #region Members

        private SyncViewModel ViewModel
        {
            // The as cast yields null when DataContext is anything other than a SyncViewModel.
            get { return DataContext as SyncViewModel; }
        }

        #endregion

        #region Drag and Drop events

        /// <summary>
        /// N - Called when a command is executed from the briefcase
        /// item. This can either be delete briefcase or start sync
        /// command.
        /// N+1 - Create start sync preview dialog.
        /// </summary>
        private void HandleStartSyncCommand(object sender, ExecutedRoutedEventArgs args)
        {
            /* Sanity check */
            SyncDeviceViewModel syncDeviceVM = args.Parameter as SyncDeviceViewModel;
            if (syncDeviceVM == null)
                return;

            var remoteDevice = syncDeviceVM.DeviceViewModel.Device.MiniDashDevice;
            // True only for the exact IPConnected status; any other status, SocketConnected
            // included, passes false to the preview.
            var ipConnected = remoteDevice.ConnectionStatus == Enum_ConnectionStatus.IPConnected;
            var syncPreviewVM = new SyncPreviewViewModel(syncDeviceVM.DeviceViewModel, syncDeviceVM.SyncJob, ipConnected);

            // The handler is removed before being added, so running the same job's command
            // again keeps a single subscription and one login prompt per request.
            syncDeviceVM.SyncJob.Authenticate -= HandleSyncAuthenticate;
            syncDeviceVM.SyncJob.Authenticate += HandleSyncAuthenticate;
            var preview = new SyncPreviewView() { DataContext = syncPreviewVM, Owner = Application.Current.MainWindow };
            // Show is non-modal, so this handler returns at once; the login prompt comes later,
            // when the job raises Authenticate.
            preview.Show();
        }

        /// <summary>
        /// Dispatcher.Invoke is synchronous: the dialog runs on the UI thread and the raising
        /// thread waits until it closes, so creds is final by the time it is copied into args.
        /// </summary>
        private void HandleSyncAuthenticate(object source, AuthenticationPromptEventArgs args)
        {
            Credentials creds = null;

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                var content = new SyncLoginDialogContent();
                var dialog = new BaseDialog("Login", DialogButtonType.Ok, DialogButtonType.Cancel, DialogButtonType.NONE, content);
                dialog.Owner = Application.Current.MainWindow;
                dialog.ShowDialog();
                // Credentials are built from the fields only when the dialog was confirmed;
                // otherwise none are handed back.
                if (dialog.DialogResult != DialogButtonType.Ok)
                    return;

                creds = new Credentials(content.Username.Text, content.Password.Password);
            }));

            args.Credentials = creds;
        }

        private void HandleStartSyncCanExecute(object sender, CanExecuteRoutedEventArgs args)
        {
            /* Sanity check */
            SyncDeviceViewModel syncDeviceVM = args.Parameter as SyncDeviceViewModel;
            // The null test comes first, so a parameter that is not a SyncDeviceViewModel disables
            // the command instead of being dereferenced; otherwise the command follows the
            // device's IsAvailable flag.
            args.CanExecute = syncDeviceVM != null && syncDeviceVM.DeviceViewModel.DVM.IsAvailable;
        }

        #endregion

        #region Create Briefcase commands

        /// <summary>
        /// LT - Pulls up a dialog once the user wishes to create a new 
        /// briefcase.
        /// </summary>
        private void HandleCreateBriefcaseCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Create the new view model for the new briefcase item
            var syncBriefcaseVM = ViewModel.CreateNewBriefcaseVM();

            // Bind the view model for briefcase management view
            var manageBriefcaseVM = new SyncBriefcaseManagementViewModel(syncBriefcaseVM);
            // The management window is modal and owned by the main window, and nothing is read
            // back from it after it closes.
            var manageBriefcaseView = new BriefcaseManagementView() { Owner = Application.Current.MainWindow };
            manageBriefcaseView.DataContext = manageBriefcaseVM;

            // Show the dialog! 
            manageBriefcaseView.ShowDialog();
        }

        #endregion

        // Nav

        private void RegisterNowClicked(object sender, RoutedEventArgs e)
        {
            ViewModel.NavigateToRegisterPage();
        }

        private void NoThanksClicked(object sender, RoutedEventArgs e)
        {
            ViewModel.NavigateBack();
        }

        private void RegisterClicked(object sender, RoutedEventArgs e)
        {
            ViewModel.Register();
        }

        private void OnSecurityClick(object sender, RoutedEventArgs e)
        {
            SyncSecuritySetupDialogContent child = new SyncSecuritySetupDialogContent();
            BaseDialog dlg = new BaseDialog("Sync Security", DialogButtonType.Ok, DialogButtonType.Cancel, DialogButtonType.NONE, child);

            // The view model loads the saved username, no-authentication flag and password hash
            // from the application settings as it is built, so the dialog opens showing the stored
            // values.
            child.DataContext = new SyncSecurityViewModel(App.SyncManager);

            dlg.Owner = Application.Current.MainWindow;
            dlg.ShowDialog();
        }

        private void HandleManageSyncDeviceCommand(object sender, ExecutedRoutedEventArgs args)
        {
            // The command parameter must be a SyncDeviceViewModel, since it is dereferenced after
            // the dialog closes.
            SyncDeviceViewModel syncDeviceVM = args.Parameter as SyncDeviceViewModel;
            SyncSetupDialogContent child = new SyncSetupDialogContent();
            child.DataContext = new SyncSetupViewModel(ViewModel, syncDeviceVM);
            BaseDialog dlg = new BaseDialog("Sync Setup", DialogButtonType.Save, DialogButtonType.Cancel, DialogButtonType.NONE, child);
            dlg.Owner = Application.Current.MainWindow;
            dlg.ShowDialog();
            // Runs whether Save or Cancel closed the dialog, raising a change on Briefcases so the
            // device's briefcase list is re-read.
            syncDeviceVM.UpdateBriefcases();
        }

        private void OnSyncOptionsClick(object sender, RoutedEventArgs e)
        {
            // The clicked element's DataContext is the item it is bound to, which here must be a
            // SyncDeviceViewModel.
            SyncDeviceViewModel syncDeviceVM = ((FrameworkElement)sender).DataContext as SyncDeviceViewModel;
            var optionsView = new SyncOptionsView() { Owner = Application.Current.MainWindow };
            optionsView.DataContext = new SyncOptionsViewModel(syncDeviceVM.SyncJob);
            optionsView.ShowDialog();
        }

        private void OnRenameBriefcaseClick(object sender, RoutedEventArgs e)
        {
            SyncBriefcaseViewModel briefcaseVM = ((FrameworkElement)sender).DataContext as SyncBriefcaseViewModel;
            RenameBriefcaseDialogContent child = new RenameBriefcaseDialogContent();
            child.DataContext = new SyncBriefcaseRenameViewModel(briefcaseVM);
            BaseDialog dlg = new BaseDialog("Rename Briefcase", DialogButtonType.Save, DialogButtonType.Cancel, DialogButtonType.NONE, child);
            dlg.Owner = Application.Current.MainWindow;
            dlg.ShowDialog();
        }

        private void OnDeleteBriefcaseClick(object sender, RoutedEventArgs e)
        {
            SyncBriefcaseViewModel briefcaseVM = ((FrameworkElement)sender).DataContext as SyncBriefcaseViewModel;
            // Confirmation and removal are left to the view model, which shows its own confirm
            // dialog.
            briefcaseVM.DeleteBriefcase();
        }
    }
}
