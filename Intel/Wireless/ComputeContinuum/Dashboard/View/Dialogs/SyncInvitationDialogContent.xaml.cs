/*
 * Shows the briefcases a connecting computer offers and opens, for each briefcase, a modal dialog
 * where its local folder locations are chosen. Every button check passes and button 1 starts
 * enabled, so this content never keeps the dialog open.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Intel.FileSync;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    /// <summary>
    /// Lists the briefcases a connecting computer offers (the DataContext is a SyncInviteViewModel);
    /// each one's local folders are chosen in the folder locations dialog.
    /// </summary>
    public partial class SyncInvitationDialogContent : DockPanel, IDialogContents
    {
        public SyncInvitationDialogContent()
        {
            this.InitializeComponent();
        }

        private void HandleFolderLocationsClick(object sender, RoutedEventArgs e)
        {
            // The clicked hyperlink's DataContext is its briefcase row; any other object becomes
            // null through the as cast.
            Briefcase briefcase = ((Hyperlink)sender).DataContext as Briefcase;

            var content = new SyncBriefcaseFolderLocationsDialogContent();
            // Each click builds a new negotiation view model from the briefcase and binds only its
            // items.
            content.DataContext = new SyncBriefcaseNegotiateViewModel(briefcase).NegotiateItems;
            var dialog = new BaseDialog("Folder Locations", DialogButtonType.Ok, DialogButtonType.NONE, DialogButtonType.NONE, content);
            // Owned by the window holding this content, so it stays above it.
            dialog.Owner = Window.GetWindow(this);
            dialog.ShowDialog();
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
