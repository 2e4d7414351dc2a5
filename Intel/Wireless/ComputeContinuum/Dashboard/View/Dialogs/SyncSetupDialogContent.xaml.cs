using System.Windows.Controls;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    /// <summary>
    /// The briefcases a device syncs and the direction; the DataContext is a SyncSetupViewModel,
    /// saved when the first button is pressed.
    /// </summary>
    public partial class SyncSetupDialogContent : DockPanel, IDialogContents
    {
        public SyncSetupDialogContent()
        {
            this.InitializeComponent();
        }

        public bool IsBtn1Valid()
        {
            ((SyncSetupViewModel)DataContext).Save();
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
    }
}
