/*
 * Shows a dialog panel that reports all three buttons valid and never disables button 1 at launch.
 * Clicking a row's hyperlink opens one shared folder browser, and on OK the chosen path is written
 * to that row's view model.
 */
using System.Windows.Controls;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using System.Windows.Documents;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Forms;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    /// <summary>
    /// Interaction logic for SyncBriefcaseFolderLocationsDialogContent.xaml
    /// </summary>
	public partial class SyncBriefcaseFolderLocationsDialogContent : DockPanel, IDialogContents
    {
		/// <summary>
		/// Created once and reused for every edit, so SelectedPath keeps the last accepted folder
		/// between clicks.
		/// </summary>
		FolderBrowserDialog fbd;

        public SyncBriefcaseFolderLocationsDialogContent()
		{
			fbd = new FolderBrowserDialog();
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

		private void HandleItemEdit(object sender, RoutedEventArgs args)
		{
			Hyperlink link = args.Source as Hyperlink;
			// The row's view model comes from the hyperlink's DataContext, which is the data item
			// that row is bound to.
			SyncBriefcaseItemNegotiateViewModel item = link.DataContext as SyncBriefcaseItemNegotiateViewModel;
			DialogResult result = fbd.ShowDialog();
			// Cancel or close leaves LocalPath unchanged.
			if (result == DialogResult.OK)
			{
				item.LocalPath = fbd.SelectedPath;
			}
		}
	}
}
