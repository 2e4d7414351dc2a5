/*
 * Login dialog content in which all three buttons always count as valid and none starts disabled,
 * so the dialog never blocks its buttons.
 */
using System.Windows;
using System.Windows.Controls;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    public partial class SyncLoginDialogContent : IDialogContents
    {        
        public SyncLoginDialogContent()
        {
            this.InitializeComponent();
        }

        public SyncSecurityViewModel ViewModel
        {
            // The as cast gives null rather than throwing when DataContext is not a
            // SyncSecurityViewModel.
            get { return DataContext as SyncSecurityViewModel; }
        }

        #region IDialogContents Members

        public bool IsBtn1Valid()
        {
            return true;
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
        #endregion
    }    
}
