/*
 * Code-behind for a dialog body that sets a computer name: either a name typed into the box or the
 * original name, picked with a radio button. The host dialog's first button, found by the name
 * BaseDialogBtn1, is disabled while the box is empty and the specified-name choice is checked.
 * That state is worked out again on load, on every text change and on every radio check. Enter in
 * the box runs the button's command. IsBtn1Valid repeats the empty-name check on trimmed text
 * before it accepts.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Automation.Peers;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    public partial class SetComputerNameDialogContent : DockPanel, IDialogContents
    {
        public SetComputerNameDialogContent()
        {
            this.InitializeComponent();
            this.Loaded += OnSetComputerNameDialogContentLoaded;
        }

        public bool IsBtn1Valid()
        {
            // The text is trimmed here, so a name made only of spaces counts as empty.
            // UpdateSaveBtnState checks the raw text, so "   " enables the button, but this method
            // then refuses it with an error.
            if (string.IsNullOrEmpty(this.ComputerNameTextBox.Text.Trim()))
            {
                // The specified-name choice starts checked, so an empty name is refused unless the
                // original name is chosen.
                if (UseSpecifiedNameRadioButton.IsChecked.Value)
                {
                    ErrorView.ShowErrorMessage(this,
                                               (string)System.Windows.Application.Current.FindResource(
                                                   "Dlg_SetComputerName_ErrorMsg_EmptyComputer"));
                    return false;
                }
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

        /// <summary>
        /// Switching to the original name can enable the button even while the box is empty.
        /// </summary>
        private void OnRadioButtonChecked(object sender, RoutedEventArgs e)
        {
            this.UpdateSaveBtnState();
        }

        private void OnComputerNameTextChanged(object sender, TextChangedEventArgs e)
        {
            this.UpdateSaveBtnState();
        }

        private void OnComputerNameTextBoxKeyUp(object sender, KeyEventArgs e)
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

        private void OnSetComputerNameDialogContentLoaded(object sender, RoutedEventArgs e)
        {
            this.ComputerNameTextBox.Focus();
            this.ComputerNameTextBox.SelectAll();

            // Runs before the view model is read, so the button state is set whether or not the
            // node section is hidden below.
            this.UpdateSaveBtnState();

            Node node = ((SetComputerNameDialogViewModel)this.DataContext).TheNode;
            // The DataContext must be a SetComputerNameDialogViewModel. The node section is hidden
            // when there is no node, no DVM, or an empty device UID. The checks short-circuit in
            // that order, so the deeper member reads only happen once node and DVM are non-null.
            if (node == null || node.DVM == null || string.IsNullOrEmpty(node.DVM.Device.MiniDashDevice.DeviceUID))
            {
                this.NodeStackPanel.Visibility = Visibility.Collapsed;
            }
        }

        private void UpdateSaveBtnState()
        {
            // Enable Save button only when changes are valid, and being saved to
            if (VisualTreeHelper.GetParent(this) != null)
            {
                Button doButton = ((FrameworkElement)Utilities.GetTopControl(this)).FindName("BaseDialogBtn1") as Button;
                if (doButton != null)
                {
                    // For example, an empty box with the specified name checked disables the
                    // button. An empty box with the original name chosen, or any non-empty text,
                    // enables it.
                    if (string.IsNullOrEmpty(this.ComputerNameTextBox.Text))
                    {
                        // IsChecked is a nullable bool, and .Value throws
                        // InvalidOperationException if the radio button is in the indeterminate
                        // state.
                        if (UseSpecifiedNameRadioButton.IsChecked.Value)
                        {
                            doButton.IsEnabled = false;
                        }
                        else
                        {
                            doButton.IsEnabled = true;
                        }
                    }
                    else
                    {
                        doButton.IsEnabled = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Data context of the computer-name dialog. On load, TheNode decides whether the node section
    /// is shown, and the other properties hold the name and the original-name radio button's text
    /// and visibility.
    /// </summary>
    public class SetComputerNameDialogViewModel
    {
        #region Properties
        public Node TheNode
        {
            get;
            set;
        }
        public string ComputerName
        {
            get;
            set;
        }
        public string OriginalNameRadioButtonText
        {
            get;
            set;
        }
        public Visibility RadioButtonVisiblity
        {
            get;
            set;
        }
        #endregion
    }
}
