using System.Windows.Controls;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    /// <summary>
    /// Interaction logic for HotspotSecuritySettingsDialogContent.xaml: the hotspot's name (shown
    /// after its fixed prefix) and password, read back by CCDashDialog when the user saves.
    /// </summary>
    public partial class HotspotSecuritySettingsDialogContent : DockPanel, IDialogContents
    {
        public HotspotSecuritySettingsDialogContent()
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

        public bool DisableBtn1AtLaunch()
        {
            return false;
        }
    }
}
