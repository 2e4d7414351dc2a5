/*
 * Code-behind for a dialog body where the user types a numeric PIN. The host dialog's first
 * button, found by the name BaseDialogBtn1 on the top control, is enabled only once the box holds
 * at least eight characters. Pressing Enter runs that button's command. IsBtn1Valid asks
 * App.ServiceController to accept the PIN, and shows the localized error message when it refuses.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    public partial class PINEnterDialogContent : DockPanel, IDialogContents
    {
        public PINEnterDialogContent()
        {
            this.InitializeComponent();
            this.Loaded += OnPINEnterDialogContentLoaded;
        }

        public bool IsBtn1Valid()
        {
            // A rejected PIN shows the error next to this content and returns false. Only this
            // button does a real check; the other two always report valid.
            if (!App.ServiceController.ValidateLegacyDevicePIN(PINTextBox.Text))
            {
                ErrorView.ShowErrorMessage(this, (string)System.Windows.Application.Current.FindResource("Dlg_PINEnter_ErrorMsg_InvalidPIN"));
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
            return true;
        }

        private void OnPINTextChanged(object sender, TextChangedEventArgs e)
        {
            this.UpdateSaveBtnState();
        }

        private void OnPINTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Click the Save button
                Button doButton = ((FrameworkElement)Utilities.GetTopControl(this)).FindName("BaseDialogBtn1") as Button;
                if (doButton != null)
                {
                    doButton.Command.Execute(null);
                }
            }
        }

        private void OnPINTextBoxPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Not allow inputting non-numeric or whiteSpace character
            for (int i = 0; i < e.Text.Length; i++)
            {
                // If any character in the input is not a digit, the whole input is marked handled
                // and so rejected, not filtered. For example, "12a" adds nothing, while "12" goes
                // through.
                if (!Char.IsDigit(e.Text[i]) || Char.IsWhiteSpace(e.Text[i]))
                {
                    e.Handled = true;
                }
            }

            base.OnPreviewTextInput(e);
        }

        private void OnLinkClicked(object sender, System.EventArgs arg)
        {
            this.WhereCanIFindMyPINPopup.IsOpen = true;
        }

        private void OnPINEnterDialogContentLoaded(object sender, RoutedEventArgs e)
        {
            // The DataContext must be a PINEnterDialogViewModel or the cast throws. The node
            // section is hidden when no node is set.
            if (((PINEnterDialogViewModel)this.DataContext).TheNode == null)
            {
                this.NodeStackPanel.Visibility = Visibility.Collapsed;
            }

            this.PINTextBox.Focus();
            this.PINTextBox.SelectAll();
            // Runs once on load so the button state matches any text already in the box.
            this.UpdateSaveBtnState();
        }

        private void UpdateSaveBtnState()
        {
            // Enable OK button only when the textbox holds at least 8 characters
            if (VisualTreeHelper.GetParent(this) != null)
            {
                Button okButton = ((FrameworkElement)Utilities.GetTopControl(this)).FindName("BaseDialogBtn1") as Button;
                if (okButton != null)
                {
                    // Only the length is checked here, and the PIN itself is checked in
                    // IsBtn1Valid. For example, "1234567" (7 characters) keeps the button
                    // disabled, while "12345678" enables it.
                    if (this.PINTextBox.Text.Length < 8)
                    {
                        okButton.IsEnabled = false;
                    }
                    else
                    {
                        okButton.IsEnabled = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Data context of the PIN dialog. On load, a null TheNode hides the node section.
    /// </summary>
    public class PINEnterDialogViewModel
    {
        #region Properties
        public Node TheNode
        {
            get;
            set;
        }
        public string PIN
        {
            get;
            set;
        }
        #endregion
    }
}
