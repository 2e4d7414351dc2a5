using System.Windows;
using System.Windows.Controls;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    /// <summary>
    /// The login that computers syncing with this one must give; the DataContext is a
    /// SyncSecurityViewModel, saved when the first button is pressed.
    /// </summary>
    public partial class SyncSecuritySetupDialogContent : DockPanel, IDialogContents
    {
        public SyncSecuritySetupDialogContent()
        {
            this.InitializeComponent();
        }

        public SyncSecurityViewModel ViewModel
        {
            get { return DataContext as SyncSecurityViewModel; }
        }

        // A PasswordBox's text cannot be bound, so it is handed over as it changes.
        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            ViewModel.Password = Password.Password;
        }

        private void OnConfirmPasswordChanged(object sender, RoutedEventArgs e)
        {
            ViewModel.ConfirmPassword = ConfirmPassword.Password;
        }

        /// <summary>
        /// Saves; an error keeps the dialog open with its message shown.
        /// </summary>
        public bool IsBtn1Valid()
        {
            ViewModel.Save();
            return !ViewModel.HasError;
        }

        public bool IsBtn2Valid()
        {
            return true;
        }

        public bool IsBtn3Valid()
        {
            return true;
        }

        public bool DisableBtn1AtLaunch()
        {
            return false;
        }
    }
}
