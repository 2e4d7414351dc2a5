/*
 * Pairs a holder for the node that a delete-group dialog acts on with the dialog's content panel,
 * whose validation hooks accept all three buttons.
 */
using System.Windows;
using System.Windows.Controls;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    public class DeleteGroupDialogViewModel
    {
        //----------------------------------------------------
        // Properties
        //----------------------------------------------------
        
        public Intel.Wireless.ComputeContinuum.Dashboard.ViewModel.Node TheNode { get; set; }
    }
    public partial class DeleteGroupDialogContent : DockPanel, IDialogContents
    {
        public DeleteGroupDialogContent()
        {
            this.InitializeComponent();
        }

        // Validation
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

        /// <summary>
        /// Returning false leaves button one enabled when the dialog opens, which agrees with
        /// IsBtn1Valid always returning true.
        /// </summary>
        public bool DisableBtn1AtLaunch()
        {
            return false;
        }
    }
}
