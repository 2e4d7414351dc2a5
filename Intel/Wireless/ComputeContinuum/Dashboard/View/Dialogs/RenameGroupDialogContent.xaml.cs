using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    /// <summary>
    /// Interaction logic for RenameGroupDialogContent.xaml: the new name of a favorite group, which
    /// must not be empty nor the name of another group.
    /// </summary>
    public partial class RenameGroupDialogContent : DockPanel, IDialogContents
    {
        public RenameGroupDialogContent()
        {
            InitializeComponent();
            Loaded += OnRenameGroupDialogContentLoaded;
        }

        #region IDialogContents implementation

        public bool IsBtn1Valid()
        {
            if (string.IsNullOrEmpty(GroupNameTextBox.Text.Trim()))
            {
                ErrorView.ShowErrorMessage(this, (string)Application.Current.FindResource("Dlg_AddGroup_ErrorMsg_EmptyGroupName"));
                return false;
            }

            // The group being renamed is skipped, so keeping its own name is allowed.
            FavoriteFolderNode node = ((RenameGroupDialogViewModel)DataContext).TheNode as FavoriteFolderNode;
            if (App.Favorites.FavoriteFolderExists(GroupNameTextBox.Text.Trim(), node))
            {
                ErrorView.ShowErrorMessage(this, String.Format((string)Application.Current.FindResource("Dlg_AddGroup_ErrorMsg_DuplicateGroupName"), GroupNameTextBox.Text.Trim()));
                return false;
            }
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

        #endregion

        #region UI Event Handlers

        private void OnGroupNameTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateSaveBtnState();
        }

        /// <summary>
        /// Enter saves, like clicking Save.
        /// </summary>
        private void OnGroupNameTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Button Btn1 = ((FrameworkElement)Utilities.GetTopControl(this)).FindName("BaseDialogBtn1") as Button;
                if (Btn1 != null)
                {
                    Btn1.Command.Execute(null);
                }
            }
        }

        private void OnRenameGroupDialogContentLoaded(object sender, RoutedEventArgs e)
        {
            GroupNameTextBox.Focus();
            GroupNameTextBox.SelectAll();
            UpdateSaveBtnState();
        }

        #endregion

        /// <summary>
        /// Save is enabled only while the box holds text.
        /// </summary>
        private void UpdateSaveBtnState()
        {
            if (VisualTreeHelper.GetParent(this) != null)
            {
                Button Btn1 = ((FrameworkElement)Utilities.GetTopControl(this)).FindName("BaseDialogBtn1") as Button;
                if (Btn1 != null)
                {
                    Btn1.IsEnabled = !string.IsNullOrEmpty(GroupNameTextBox.Text);
                }
            }
        }
    }

    /// <summary>
    /// The group being renamed and its current name.
    /// </summary>
    public class RenameGroupDialogViewModel
    {
        public string GroupName { get; set; }
        public Node TheNode { get; set; }
    }
}
