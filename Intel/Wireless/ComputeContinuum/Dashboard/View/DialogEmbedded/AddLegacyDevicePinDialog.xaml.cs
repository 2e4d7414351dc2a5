/*
 * Runs the add-legacy-device-by-PIN flow inside a BaseDialog created with no buttons, so the base
 * button row is collapsed and the embedded content's own buttons drive it. The content steps
 * through grids: first the PIN form, then authenticating once a PIN passes ValidateLegacyDevicePIN
 * and ConnectLegacyDeviceViaPIN is called, then succeed or failed when the service controller
 * raises its status event. Handlers are attached on Loaded and removed by CleanUp, which runs
 * before each Close and again from Closed.
 */
using System.Windows;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
using System.Windows.Controls;
using System.Windows.Input;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.DialogEmbedded
{
    /// <summary>
    /// Dialog for adding a legacy device by PIN
    /// </summary>
    public class AddLegacyDevicePinDialog : BaseDialog
    {
        AddLegacyDevicePinContent _content;
        AddLegacyDevicePinViewModel _vm;

        public AddLegacyDevicePinDialog()
            : base((string)Application.Current.FindResource("Dlg_Title_AddLegacyDevice_PIN"), DialogButtonType.NONE, DialogButtonType.NONE, DialogButtonType.NONE, null)
        {
            // Owned by the main window so it stays above it; the base constructor also places it
            // at a fixed offset from that window.
            Owner = Application.Current.MainWindow;

            _content = new AddLegacyDevicePinContent();
            // This is the starting step; the handlers below switch to the authenticating, succeed
            // or failed grids.
            _content.gridPinForm.Visibility = System.Windows.Visibility.Visible;
            this.Loaded += AddLegacyDevicePinDialog_Loaded;
            _vm = new AddLegacyDevicePinViewModel();
            _content.DataContext = _vm;
            //Replace ContentPresenter
            this.DialogContents.Content = _content;

            Closed += AddLegacyDevicePinDialog_Closed;
        }

        private void AddLegacyDevicePinDialog_Closed(object sender, System.EventArgs e)
        {
            // Closed covers every way the window goes away, including paths that never called
            // CleanUp; removing a handler that is not attached does nothing, so running CleanUp
            // twice is harmless.
            CleanUp();
        }

        #region -== Control event handlers ==-

        void AddLegacyDevicePinDialog_Loaded(object sender, RoutedEventArgs e)
        {
            _content.textboxPIN.Focus();
            _content.textboxPIN.SelectAll();
            // Next starts disabled; textboxPIN_TextChanged enables it once the PIN box holds at
            // least one character.
            _content.buttonPinFormNext.IsEnabled = false;
            _content.textboxPIN.TextChanged += textboxPIN_TextChanged;
            _content.buttonPinFormNext.Click += buttonPinFormNext_Click;
            _content.buttonPinFormCancel.Click += buttonPinFormCancel_Click;            
            _content.buttonPinAuthCancel.Click += buttonPinAuthCancel_Click;
            _content.buttonGoToNearByDevicesTab.Click += buttonGoToNearByDevicesTab_Click;            
            _content.buttonPinConnStatusOKSucceed.Click += buttonPinConnStatusOKSucceed_Click;
            _content.buttonTryAgain.Click += buttonTryAgain_Click;
            _content.buttonPinConnStatusOKFailed.Click += buttonPinConnStatusOKFailed_Click;
            _content.textboxPIN.KeyUp += textboxPIN_KeyUp;
            // The service controller's event keeps a reference to this dialog until CleanUp
            // removes the handler.
            App.ServiceController.AddingLegacyDeviceConnectionStatusChangedEvent += ServiceController_AddingLegacyDeviceConnectionStatusChangedEvent;
        }

        void textboxPIN_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter runs the Next logic directly without checking whether the Next button is
            // enabled, so an empty PIN still reaches ValidateLegacyDevicePIN; the handler does not
            // read its null sender and args.
            if (e.Key == Key.Return)
            {
                buttonPinFormNext_Click(null, null);
            }
        }

        void buttonPinConnStatusOKFailed_Click(object sender, RoutedEventArgs e)
        {
            CleanUp();
            Close();
        }

        void buttonPinConnStatusOKSucceed_Click(object sender, RoutedEventArgs e)
        {
            CleanUp();
            Close();
        }

        void ServiceController_AddingLegacyDeviceConnectionStatusChangedEvent(bool isSucceed, object[] parameters)
        {
            // Leaves the authenticating step for the succeed or failed step; isSucceed alone
            // chooses which, and parameters is not read.
            _content.gridPinAuthenticating.Visibility = System.Windows.Visibility.Collapsed;
            if (isSucceed)
                _content.gridConnectionStatusSucceed.Visibility = System.Windows.Visibility.Visible;
            else
                _content.gridConnectionStatusFailed.Visibility = System.Windows.Visibility.Visible;
        }

        void buttonPinFormCancel_Click(object sender, RoutedEventArgs e)
        {
            CleanUp();
            Close();
        }

        void buttonPinFormNext_Click(object sender, RoutedEventArgs e)
        {
            TextBox textBox = _content.textboxPIN;
            string pin = _content.textboxPIN.Text;

            // Only a PIN the service controller accepts moves on; otherwise the form stays and an
            // error message is shown over this dialog.
            if (App.ServiceController.ValidateLegacyDevicePIN(pin))
            {
                // form to authenticating
                _content.gridPinForm.Visibility = System.Windows.Visibility.Collapsed;
                _content.gridPinAuthenticating.Visibility = System.Windows.Visibility.Visible;

                App.ServiceController.ConnectLegacyDeviceViaPIN(textBox.Text);
            }
            else
            {                
                ErrorView.ShowErrorMessage(this, (string)Application.Current.FindResource("Dlg_AddLegacyDevicePin_ErrorMsg_InvalidPin"));
            }
        }

        void buttonPinConnStatusOK_Click(object sender, RoutedEventArgs e)
        {
            CleanUp();
            Close();
        }

        void buttonPinAuthCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling while authenticating also tells the service controller to stop the
            // connection attempt before the dialog closes.
            App.ServiceController.StopConnectLegacyDevice();
            CleanUp();
            Close();
        }

        void buttonGoToNearByDevicesTab_Click(object sender, RoutedEventArgs e)
        {
            App.SelectTabItem(App.TabName.Nearby);

            CleanUp();
            Close();
        }

        void buttonTryAgain_Click(object sender, RoutedEventArgs e)
        {
            // Returns from the failed step to the PIN form with the previous text kept, so Next
            // keeps whatever enabled state it last had.
            _content.gridConnectionStatusFailed.Visibility = System.Windows.Visibility.Collapsed;            
            _content.gridPinForm.Visibility = System.Windows.Visibility.Visible;            
        }

        void textboxPIN_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            Button btn = _content.buttonPinFormNext;
            if (null != btn)
            {
                // Any non-empty text, e.g. "1", enables Next; whether the PIN is acceptable is
                // decided only when the Next logic runs.
                btn.IsEnabled = (textBox.Text.Length > 0) ? true : false;
            }
        }
        #endregion

        /// <summary>
        /// Removes, one for one, every handler attached in the Loaded handler, including the
        /// service controller subscription; a handler added there must also be removed here.
        /// </summary>
        private void CleanUp()
        {
            _content.textboxPIN.TextChanged -= textboxPIN_TextChanged;
            _content.buttonPinFormNext.Click -= buttonPinFormNext_Click;
            _content.buttonPinFormCancel.Click -= buttonPinFormCancel_Click;            
            _content.buttonPinAuthCancel.Click -= buttonPinAuthCancel_Click;
            _content.buttonGoToNearByDevicesTab.Click -= buttonGoToNearByDevicesTab_Click;
            _content.buttonPinConnStatusOKSucceed.Click -= buttonPinConnStatusOKSucceed_Click;
            _content.buttonTryAgain.Click -= buttonTryAgain_Click;
            _content.buttonPinConnStatusOKFailed.Click -= buttonPinConnStatusOKFailed_Click;
            _content.textboxPIN.KeyUp -= textboxPIN_KeyUp;
            App.ServiceController.AddingLegacyDeviceConnectionStatusChangedEvent -= ServiceController_AddingLegacyDeviceConnectionStatusChangedEvent;
        }
    }
}
