using System.Windows.Controls;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.DialogEmbedded
{
    /// <summary>
    /// Interaction logic for AddLegacyDevicePushButtonContent.xaml
    /// </summary>
    public partial class AddLegacyDevicePushButtonContent : Grid, IDialogContents
    {
        public AddLegacyDevicePushButtonContent()
        {
            InitializeComponent();
        }

        #region -== IDialogContents ==-

        /// <summary>
        /// The dialog shows no base buttons; the buttons inside the content drive each step.
        /// </summary>
        public bool IsBtn1Valid()
        {
            return false;
        }

        public bool IsBtn2Valid()
        {
            return false;
        }

        public bool IsBtn3Valid()
        {
            return false;
        }

        public bool DisableBtn1AtLaunch()
        {
            return false;
        }

        #endregion
    }
}
