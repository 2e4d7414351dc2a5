/*
 * Content for the rename-briefcase dialog, bound to a SyncBriefcaseRenameViewModel through
 * DataContext. It keeps the host dialog's BaseDialogBtn1 enabled only while the name box has text.
 * Its IsBtn1Valid both checks the trimmed name and saves it, so pressing that button or Enter
 * performs the rename.
 */
using System.Windows;
using System.Windows.Controls;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
using System.Windows.Input;
using System.Windows.Media;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    /// <summary>
    /// Interaction logic for RenameBriefcaseDialogView.xaml
    /// </summary>
    public partial class RenameBriefcaseDialogContent : DockPanel, IDialogContents
    {
        public RenameBriefcaseDialogContent()
        {
            InitializeComponent();
            Loaded += OnRenameBriefcaseDialogContentLoaded;
        }

        public SyncBriefcaseRenameViewModel ViewModel
        {
            // Throws InvalidCastException if DataContext is set to an object of another type.
            get { return (SyncBriefcaseRenameViewModel)this.DataContext; }
        }

        public bool IsBtn1Valid()
        {
            // Validation saves as a side effect: a blank or whitespace-only name shows an error, a
            // false from Save is reported as a duplicate name, and true is returned only after a
            // successful save.
            string newName = ViewModel.NewName.Trim();
            if (string.IsNullOrEmpty(newName))
            {
                ErrorView.ShowErrorMessage(this, (string)Application.Current.FindResource("Dlg_RenameBriefcase_ErrorMsg_EmptyName"));
                return false;
            }

            if (!ViewModel.Save())
            {
                ErrorView.ShowErrorMessage(this, (string)Application.Current.FindResource("Dlg_RenameBriefcase_ErrorMsg_DuplicateName"));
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

        /// <summary>
        /// Asks BaseDialog to disable the Save button once the content has rendered.
        /// </summary>
        public bool DisableBtn1AtLaunch()
        {
            return true;
        }

        #region Event handlers

        private void OnBriefcaseNameTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateSaveBtnState();
        }

        private void OnBriefcaseNameTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                //Execute Save button's command when Enter key pressed
                Button saveBtn = ((FrameworkElement)Utilities.GetTopControl(this)).FindName("BaseDialogBtn1") as Button;
                if (saveBtn != null)
                {
                    saveBtn.Command.Execute(null);
                }
            }
        }

        void OnRenameBriefcaseDialogContentLoaded(object sender, RoutedEventArgs e)
        {
            BriefcaseNameTextBox.Focus();
            BriefcaseNameTextBox.SelectAll();

            UpdateSaveBtnState();
        }

        #endregion


        #region Private methods

        private void UpdateSaveBtnState()
        {
            // Does nothing until the content has a visual parent, because the host button is
            // looked up from Utilities.GetTopControl(this).
            if (null != VisualTreeHelper.GetParent(this))
            {
                Button saveBtn = ((FrameworkElement)Utilities.GetTopControl(this)).FindName("BaseDialogBtn1") as Button;
                // The check uses the untrimmed text, so "  " enables Save and IsBtn1Valid then
                // rejects it as empty.
                if ((null != saveBtn) && (string.IsNullOrEmpty(BriefcaseNameTextBox.Text)))
                {
                    saveBtn.IsEnabled = false;
                }
                else
                {
                    saveBtn.IsEnabled = true;
                }
            }
        }

        #endregion
    }
}
