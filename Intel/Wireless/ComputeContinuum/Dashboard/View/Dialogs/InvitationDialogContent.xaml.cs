using System.Windows.Controls;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    /// <summary>
    /// Content of the invitation dialog: the invitation message and, for a device of another group,
    /// a warning. Every button is always valid.
    /// </summary>
    public partial class InvitationDialogContent : DockPanel, IDialogContents
    {
        public InvitationDialogContent()
        {
            this.InitializeComponent();
        }

        // Needed to match interface IDialogContents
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
    }

    /// <summary>
    /// The message is set after the view has its DataContext, so it announces its change.
    /// </summary>
    public class InvitationDialogViewModel : ViewModelBase
    {
        private string mInviteMessage;

        public Node TheNode { get; set; }

        public InvitationType TheInvitationType { get; set; }

        public bool showConnectToDiffGroupWarning { get; set; }

        public string InviteMessage
        {
            get { return mInviteMessage; }
            set
            {
                mInviteMessage = value;
                OnPropertyChanged("InviteMessage");
            }
        }
    }
}
