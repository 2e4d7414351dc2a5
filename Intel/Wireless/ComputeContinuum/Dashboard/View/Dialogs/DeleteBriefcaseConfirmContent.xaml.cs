/*
 * Supplies the body of the delete-confirmation dialog, which takes no input, so every button
 * passes validation and the first button is enabled from the start.
 */
using System.Windows.Controls;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    /// <summary>
    /// Asks before a briefcase (the DataContext, a SyncBriefcaseViewModel) is deleted.
    /// </summary>
    public partial class DeleteBriefcaseConfirmContent : DockPanel, IDialogContents
    {
        public DeleteBriefcaseConfirmContent()
        {
            this.InitializeComponent();
        }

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
        /// Returning false leaves the first button enabled when the dialog opens.
        /// </summary>
        public bool DisableBtn1AtLaunch()
        {
            return false;
        }
    }
}
