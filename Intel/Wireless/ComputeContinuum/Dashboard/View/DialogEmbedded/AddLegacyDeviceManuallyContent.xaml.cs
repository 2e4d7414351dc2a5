using System.Windows.Controls;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.DialogEmbedded
{
    /// <summary>
    /// Interaction logic for AddLegacyDeviceManuallyContent.xaml: the hotspot settings to type on
    /// the legacy device (AddLegacyDeviceManuallyViewModel). Nothing to fill in, so every button is valid.
    /// </summary>
    public partial class AddLegacyDeviceManuallyContent : UserControl, IDialogContents
    {
        public AddLegacyDeviceManuallyContent()
        {
            InitializeComponent();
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

        public bool DisableBtn1AtLaunch()
        {
            return false;
        }
    }
}
