using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MiniDashboardLib;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using System.Windows.Input;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    /// <summary>
    /// Interaction logic for AddGroupDialogContent.xaml
    /// </summary>
    public partial class AddGroupDialogContent : DockPanel, IDialogContents
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AddGroupDialogContent()
        {
            InitializeComponent();

            // Focus and the save-button state are deferred to Loaded. The dialog button is found
            // through the visual tree, which is not attached in the constructor.
            Loaded += OnAddGroupDialogContentLoaded;
        }

        #region IDialogContents implementation

        /// <summary>
        /// Check if Button1 is valid or not
        /// </summary>
        /// <returns>True if text field is not null or empty</returns>
        public bool IsBtn1Valid()
        {
            // Both checks use the trimmed name, so a name of only spaces counts as empty.
            if (string.IsNullOrEmpty(GroupNameTextBox.Text.Trim()))
            {
                ErrorView.ShowErrorMessage(this, (string)Application.Current.FindResource("Dlg_AddGroup_ErrorMsg_EmptyGroupName"));
                return false;
            }

            // Duplicates are checked against the trimmed name, not the text as typed.
            if (App.Favorites.FavoriteFolderExists(GroupNameTextBox.Text.Trim(), null))
            {
                ErrorView.ShowErrorMessage(this, String.Format((string)Application.Current.FindResource("Dlg_AddGroup_ErrorMsg_DuplicateGroupName"), GroupNameTextBox.Text.Trim()));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check if Button2 is valid or not
        /// </summary>
        /// <returns>True</returns>
        public bool IsBtn2Valid()
        {
            // Buttons 2 and 3 never block on this content.
            return true;
        }

        /// <summary>
        /// Check if Button3 is valid or not
        /// </summary>
        /// <returns>True</returns>
        public bool IsBtn3Valid()
        {
            return true;
        }

        /// <summary>
        /// Check if button1 is enabled or not at start-up
        /// </summary>
        /// <returns>True</returns>
        public bool DisableBtn1AtLaunch()
        {
            // The save button starts disabled. UpdateSaveBtnState enables it once the box has
            // text.
            return true;
        }

        #endregion

        #region UI Event Handlers

        /// <summary>
        /// Event Handler for TextBox TextChanged
        /// </summary>
        /// <param name="sender">TextBox textbox</param>
        /// <param name="e">Event Arguments</param>
        private void OnGroupNameTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateSaveBtnState();
        }

        /// <summary>
        /// Event Handler for KeyUp Event
        /// Listens for the Enter key. Saves the new folder when "Enter" is pressed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGroupNameTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Locate the left most button on the dialog
                Button Btn1 = ((FrameworkElement)Utilities.GetTopControl(this)).FindName("BaseDialogBtn1") as Button;

                // Click the button automatically
                if (Btn1 != null)
                {
                    Btn1.Command.Execute(null);
                }
            }
        }

        /// <summary>
        /// Event Handler for Dialog Loaded
        /// </summary>
        /// <param name="sender">DockPanel to be loaded</param>
        /// <param name="e"></param>
        private void OnAddGroupDialogContentLoaded(object sender, RoutedEventArgs e)
        {
            GroupNameTextBox.Focus();
            // The box is empty at load, so this disables the save button.
            UpdateSaveBtnState();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Toggles the save button according the validity of the field that the user has typed
        /// </summary>
        private void UpdateSaveBtnState()
        {
            // Until the control has a visual parent, there is no top control to search, and the
            // button is left as is. The emptiness test below uses the untrimmed text, so a name of
            // only spaces enables the button. IsBtn1Valid then rejects it.
            if (VisualTreeHelper.GetParent(this) != null)
            {
                // Locate the left most button on the dialog
                Button Btn1 = ((FrameworkElement)Utilities.GetTopControl(this)).FindName("BaseDialogBtn1") as Button;

                // Show the button based on the input entered
                // by the user.
                if ((Btn1 != null) && (string.IsNullOrEmpty(GroupNameTextBox.Text)))
                {
                    Btn1.IsEnabled = false;
                    return;
                }
                else
                {
                    Btn1.IsEnabled = true;
                }
            }
        }
        #endregion
    }
}
