/*
 * Edits sync options in a dialog whose radio buttons mirror the SyncOptionsViewModel's
 * ConflictResolution. When the data context changes, the current value is pushed into the radios;
 * checking a radio writes the choice back to the view model right away. Ok persists through
 * SaveChanges before closing, while Close just closes. The window can also open a sync security
 * dialog and clear the stored sync credentials.
 */
using System.Windows.Input;
using System.Windows;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
using Intel.FileSync;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
   /// <summary>
   /// Interaction logic for SyncOptionsView.xaml
   /// </summary>
   public partial class SyncOptionsView : Window
   {
      #region Construction and Initialization

      /// <summary>
      /// Constructor - Default
      /// </summary>
      public SyncOptionsView()
      {
         InitializeComponent();
         // The radios are set from the view model here rather than in the constructor, because
         // ViewModel is null until a DataContext has been assigned.
         DataContextChanged += new DependencyPropertyChangedEventHandler(SyncOptionsView_DataContextChanged);
      }

      void SyncOptionsView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
      {
         // Any value other than the three named here, Skip included, checks the Skip radio.
         switch (ViewModel.ConflictResolution)
         {
            case SyncConflictResolution.LocalWins:
               ReplaceLocal.IsChecked = true;
               break;
            case SyncConflictResolution.RemoteWins:
               ReplaceRemote.IsChecked = true;
               break;
            case SyncConflictResolution.RenameLocal:
               ReplaceRename.IsChecked = true;
               break;
            default:
               Skip.IsChecked = true;
               break;
         }
      }

      #region Properties

      public SyncOptionsViewModel ViewModel
      {
         // Null whenever DataContext is not a SyncOptionsViewModel, so callers of this property
         // rely on that type having been set.
         get { return (DataContext as SyncOptionsViewModel); }
      }

      #endregion

      #endregion

      #region Event Handlers

      /// <summary>
      /// Called when Ok button is clicked.
      /// </summary>
      private void OnOkClicked(object sender, RoutedEventArgs e)
      {
         // SaveChanges runs only on Ok; closing any other way leaves changes already made in the
         // view model unsaved.
         ViewModel.SaveChanges();
         Close();
      }

      /// <summary>
      /// Called when Close button is clicked.
      /// </summary>
      private void OnCloseClicked(object sender, RoutedEventArgs e)
      {
         Close();
      }

      #endregion

      #region Help
      private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
      {
         DashboardHelp.Help_Executed(sender, e);
      }

      private void Help_CanExecute(object sender, CanExecuteRoutedEventArgs e)
      {
         DashboardHelp.Help_CanExecute(sender, e);
      }

      #endregion

      private void HandleShowSyncSecurity(object sender, RoutedEventArgs e)
      {
         SyncSecuritySetupDialogContent lContent = new SyncSecuritySetupDialogContent();

         BaseDialog lDialog = new BaseDialog("Sync Security", DialogButtonType.Ok, DialogButtonType.Cancel, DialogButtonType.NONE, lContent);
         // The view model is attached before ShowDialog so the content is bound when it appears;
         // the dialog's result is not read.
         lContent.DataContext = new SyncSecurityViewModel(App.SyncManager);
         lDialog.ShowDialog();
      }

      /// <summary>
      /// Deletes the saved user name and password hash that incoming syncs are checked against.
      /// </summary>
      private void HandleDeleteSyncCredentials(object sender, RoutedEventArgs e)
      {
         var settings = Properties.Settings.Default;
         settings.SyncUsername = string.Empty;
         settings.SyncPasswordHash = string.Empty;
         // Save writes both cleared values to the persisted user settings at once, independent of
         // Ok or Close on this window.
         settings.Save();
      }

      private void HandleRadioChecked(object sender, RoutedEventArgs e)
      {
         // Skip is the result when none of the three checked radios below applies.
         SyncConflictResolution lResolution = SyncConflictResolution.Skip;

         // Skips Checked events raised while the window is still initializing, when the other
         // radios or the view model may not be available yet.
         if (IsInitialized)
         {
            if (ReplaceRename.IsChecked.GetValueOrDefault())
            {
               lResolution = SyncConflictResolution.RenameLocal;
            }
            if (ReplaceRemote.IsChecked.GetValueOrDefault())
            {
               lResolution = SyncConflictResolution.RemoteWins;
            }
            if (ReplaceLocal.IsChecked.GetValueOrDefault())
            {
               // The checks run in order and the last true one wins. For example, if Rename and
               // Local were both checked, LocalWins would be chosen.
               lResolution = SyncConflictResolution.LocalWins;
            }

            // Only the in-memory view model is updated here; nothing is persisted until
            // SaveChanges.
            ViewModel.ConflictResolution = lResolution;
         }
      }
   }

}
