/*
 * Lets the user keep the device's original name or type a new one, and keeps the dialog's first
 * button in step with that choice. Checking a radio button, editing the text and loading the
 * content all call UpdateSaveBtnState, which finds BaseDialogBtn1 through the top control and sets
 * whether it is enabled. IsBtn1Valid applies the same empty-name test with trimming, and Enter in
 * the text box executes that button's command. RenameDeviceDialogViewModel only holds values for
 * the bindings and raises no change notifications.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    /// <summary>
    /// Interaction logic for RenameDeviceDialogContent.xaml: either the device's original name or a
    /// new one, which must not be empty when chosen.
    /// </summary>
    public partial class RenameDeviceDialogContent : DockPanel, IDialogContents
    {
        public RenameDeviceDialogContent()
        {
            this.InitializeComponent();
            // Focus and the button state wait for Loaded, when the content has been placed in the
            // dialog.
            this.Loaded += OnRenameDeviceDialogContentLoaded;
        }

        public bool IsBtn1Valid()
        {
            // Unlike UpdateSaveBtnState, this test trims. A name of only spaces, such as "   ",
            // therefore leaves the button enabled but fails here.
            return !(UseSpecifiedNameRadioButton.IsChecked.Value && string.IsNullOrEmpty(this.DeviceNameTextBox.Text.Trim()));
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

        /// <summary>
        /// A change of either radio button reruns the check, because choosing the original name
        /// makes an empty text box acceptable.
        /// </summary>
        private void OnRadioButtonChecked(object sender, RoutedEventArgs e)
        {
            this.UpdateSaveBtnState();
        }

        private void OnDeviceNameTextChanged(object sender, TextChangedEventArgs e)
        {
            this.UpdateSaveBtnState();
        }

        /// <summary>
        /// Enter saves, like clicking Save.
        /// </summary>
        private void OnDeviceNameTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // If no BaseDialogBtn1 is found, Enter does nothing.
                Button doButton = ((FrameworkElement)Utilities.GetTopControl(this)).FindName("BaseDialogBtn1") as Button;
                if (doButton != null)
                {
                    doButton.Command.Execute(null);
                }
            }
        }

        private void OnRenameDeviceDialogContentLoaded(object sender, RoutedEventArgs e)
        {
            this.DeviceNameTextBox.Focus();
            // Selecting all of the text lets the first keystroke replace the current name.
            this.DeviceNameTextBox.SelectAll();
            this.UpdateSaveBtnState();
        }

        /// <summary>
        /// Save is disabled while a new name is chosen and the box is empty.
        /// </summary>
        private void UpdateSaveBtnState()
        {
            // Before the content has a visual parent, there is no dialog to search. Early calls
            // are skipped, and the Loaded handler sets the button state once the content is in
            // place.
            if (VisualTreeHelper.GetParent(this) != null)
            {
                Button doButton = ((FrameworkElement)Utilities.GetTopControl(this)).FindName("BaseDialogBtn1") as Button;
                if (doButton != null)
                {
                    doButton.IsEnabled = !(UseSpecifiedNameRadioButton.IsChecked.Value && string.IsNullOrEmpty(this.DeviceNameTextBox.Text));
                }
            }
        }
    }

    /// <summary>
    /// Values are read once through the bindings.
    /// </summary>
    public class RenameDeviceDialogViewModel
    {
        public Node TheNode { get; set; }
        public string DeviceName { get; set; }
        public string OriginalNameRadioButtonText { get; set; }
        public Visibility RadioButtonVisiblity { get; set; }
    }
}
