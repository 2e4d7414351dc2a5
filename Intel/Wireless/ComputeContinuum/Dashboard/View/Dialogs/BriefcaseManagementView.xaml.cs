using System.Windows;
using System.Windows.Forms;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    /// <summary>
    /// Names a new briefcase and picks its folders; the DataContext is a
    /// SyncBriefcaseManagementViewModel.
    /// </summary>
    public partial class BriefcaseManagementView : Window
    {
        public BriefcaseManagementView()
        {
            InitializeComponent();
        }

        public SyncBriefcaseManagementViewModel ViewModel
        {
            get { return DataContext as SyncBriefcaseManagementViewModel; }
        }

        private void OnAddFolderClicked(object sender, RoutedEventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK && !ViewModel.Folders.Contains(fbd.SelectedPath))
                {
                    ViewModel.Folders.Add(fbd.SelectedPath);
                }
            }
        }

        private void OnRemoveFolderClicked(object sender, RoutedEventArgs e)
        {
            string folder = FolderList.SelectedItem as string;
            if (folder != null)
            {
                ViewModel.Folders.Remove(folder);
            }
        }

        /// <summary>
        /// An empty name is refused as in the rename dialog; otherwise the window closes once the
        /// briefcase is made.
        /// </summary>
        private void OnSaveClicked(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(ViewModel.Name.Trim()))
            {
                ErrorView.ShowErrorMessage(this, (string)System.Windows.Application.Current.FindResource("Dlg_RenameBriefcase_ErrorMsg_EmptyName"));
                return;
            }

            if (ViewModel.Save())
            {
                Close();
            }
        }
    }
}
