/*
 * Dialog content for adding a legacy device by PIN. It reports every base-dialog button as invalid
 * and never asks for the first button to start disabled, so the hosting dialog drives the flow
 * through the named controls rather than the shared button commands.
 */
using System.Windows;
using System.Windows.Controls;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
using System.Windows.Media.Animation;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.DialogEmbedded
{
    /// <summary>
    /// Interaction logic for AddLegacyDevicePinContent.xaml
    /// </summary>
    public partial class AddLegacyDevicePinContent : Grid, IDialogContents
    {
        public AddLegacyDevicePinContent()
        {
            InitializeComponent();
        }

        #region -== IDialogContents ==-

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
