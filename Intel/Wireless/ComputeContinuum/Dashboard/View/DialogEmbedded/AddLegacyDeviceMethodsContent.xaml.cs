/*
 * User control that holds the Close, Manual, PIN and Push Button buttons wired up by
 * AddLegacyDeviceMethodsDialog, and that answers the IDialogContents checks by reporting no
 * standard dialog button as valid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using MiniDashboardLib;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.DialogEmbedded
{
    /// <summary>
    /// Interaction logic for AddLegacyDeviceMethodsContent.xaml
    /// </summary>
    public partial class AddLegacyDeviceMethodsContent : UserControl, Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs.IDialogContents
    {

        public AddLegacyDeviceMethodsContent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All three validity checks return false, because choices arrive through this control's
        /// own buttons and the dialog is built with DialogButtonType.NONE for every standard
        /// button.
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
    }
}
