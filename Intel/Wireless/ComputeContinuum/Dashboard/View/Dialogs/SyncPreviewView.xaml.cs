using System;
using System.Windows;
using System.Windows.Input;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    public partial class SyncPreviewView
    {
        public SyncPreviewView()
        {
            InitializeComponent();
            Loaded += SyncPreviewView_Loaded;
        }

        /// <summary>
        /// Subscribing waits for Loaded, and the preview starts only then, so SyncContinue is not
        /// missed; if DataContext is not a SyncPreviewViewModel, ViewModel is null and this throws.
        /// </summary>
        private void SyncPreviewView_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel.SyncContinue += this.ViewModel_SyncContinue;
            ViewModel.BeginPreview();
        }

        /// <summary>
        /// Invoke runs StartSync, opens the activity window and closes this one on the UI thread,
        /// and blocks the raising thread until all are done.
        /// </summary>
        void ViewModel_SyncContinue(object sender, EventArgs e)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                ViewModel.StartSync();
                ShowActivity();
                this.Close();
            }));
        }

        private void ErrorCallback(Exception ex)
        {
            this.ViewModel.CancelSync();
            this.Close();
        }

        public SyncPreviewViewModel ViewModel
        {
            get { return DataContext as SyncPreviewViewModel; }
        }

        /// <summary>
        /// Every exit path either cancels or starts the sync before closing the window.
        /// </summary>
        private void OnCloseClicked(object sender, RoutedEventArgs e)
        {
            ViewModel.CancelSync();
            Close();
        }

        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DashboardHelp.Help_Executed(sender, e);
        }

        private void Help_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            DashboardHelp.Help_CanExecute(sender, e);
        }

        private void HandleCancelClick(object sender, RoutedEventArgs e)
        {
            ViewModel.CancelSync();
            Close();
        }

        private void HandleStartSyncClick(object sender, RoutedEventArgs e)
        {
            ViewModel.StartSync();
            ShowActivity();
            Close();
        }

        /// <summary>
        /// The sync's progress is followed in the activity window once the preview closes.
        /// </summary>
        private void ShowActivity()
        {
            var activity = new SyncActivityView() { DataContext = ViewModel, Owner = this.Owner };
            activity.Show();
        }

        private void HandleCancelSyncClick(object sender, RoutedEventArgs e)
        {
            ViewModel.CancelSync();
            Close();
        }
    }
}
