/*
 * Runs a WPS push-button attempt to add a legacy device and shows the searching, success or
 * failure panel of the embedded content. Construction builds the content with its searching panel
 * visible. On Loaded, the button handlers and the service controller's status event are attached
 * and the attempt starts. The status event swaps the searching panel for a result panel, and the
 * failure panel can restart the attempt. Every exit runs CleanUp to detach the handlers.
 */
using System.Windows;

using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.DialogEmbedded
{
    public class AddLegacyDevicePushButtonDialog : BaseDialog
    {
        AddLegacyDevicePushButtonContent _content;
        AddLegacyDevicePushButtonViewModel _vm;

        /// <summary>
        /// The base dialog takes its title from an application resource and gets NONE for all three
        /// button types, because the embedded content supplies its own buttons.
        /// </summary>
        public AddLegacyDevicePushButtonDialog() : base((string)Application.Current.FindResource("Dlg_Title_AddLegacyDevice_PushButton"),
            DialogButtonType.NONE, DialogButtonType.NONE, DialogButtonType.NONE, null)
        {
            this.Owner = Application.Current.MainWindow;

            _content = new AddLegacyDevicePushButtonContent();
            _content.gridSearching.Visibility = Visibility.Visible;

            // Wiring is deferred to Loaded, so the handlers are attached and the attempt starts
            // only once the window has loaded.
            this.Loaded += AddLegacyDevicePushButtonDialog_Loaded;

            _vm = new AddLegacyDevicePushButtonViewModel();
            _content.DataContext = _vm;

            DialogContents.Content = _content;
            this.Closed += AddLegacyDevicePushButtonDialog_Closed;
        }

        private void AddLegacyDevicePushButtonDialog_Loaded(object sender, RoutedEventArgs e)
        {
            _content.buttonBringUpPushButtonMethodInitialDialog.Click += buttonBringUpPushButtonMethodInitialDialog_Click;
            _content.buttonGoToNearByDevicesTab.Click += buttonGoToNearByDevicesTab_Click;
            _content.buttonSearchingCancel.Click += buttonSearchingCancel_Click;
            _content.buttonStatusFailedCancel.Click += buttonStatusFailedCancel_Click;
            _content.buttonStatusSucceedFinish.Click += buttonStatusSucceedFinish_Click;
            
            // The subscription has to come before the connect call, so that a status raised while
            // the attempt is starting is not missed.
            App.ServiceController.AddingLegacyDeviceConnectionStatusChangedEvent += ServiceController_AddingLegacyDeviceConnectionStatusChangedEvent;
            App.ServiceController.ConnectLegacyDeviceViaPushButton();
        }

        private void buttonStatusSucceedFinish_Click(object sender, RoutedEventArgs e)
        {
            CleanUp();
            this.Close();
        }

        /// <summary>
        /// Closing from the title bar or from code reaches CleanUp only through this handler.
        /// Button exits reach it again after their own CleanUp, and removing an event handler that
        /// is already detached does nothing.
        /// </summary>
        private void AddLegacyDevicePushButtonDialog_Closed(object sender, System.EventArgs e)
        {
            CleanUp();
        }

        /// <summary>
        /// The parameters array is not used; only the success flag decides which result panel is
        /// shown.
        /// </summary>
        private void ServiceController_AddingLegacyDeviceConnectionStatusChangedEvent(bool isSucceed, object[] parameters)
        {
            _content.gridSearching.Visibility = Visibility.Hidden;

            if (isSucceed == true)
            {
                _content.gridConnectionStatusSucceed.Visibility = Visibility.Visible;
            }
            else
            {
                _content.gridConnectionStatusFailed.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Goes back to the searching view and starts the push-button attempt again.
        /// </summary>
        private void buttonBringUpPushButtonMethodInitialDialog_Click(object sender, RoutedEventArgs e)
        {
            _content.gridConnectionStatusFailed.Visibility = Visibility.Hidden;
            _content.gridSearching.Visibility = Visibility.Visible;
            // The status handler stays attached through a retry, so the next result again replaces
            // the searching panel.
            App.ServiceController.ConnectLegacyDeviceViaPushButton();
        }

        private void buttonGoToNearByDevicesTab_Click(object sender, RoutedEventArgs e)
        {
            App.SelectTabItem(App.TabName.Nearby);

            CleanUp();
            this.Close();
        }

        private void buttonSearchingCancel_Click(object sender, RoutedEventArgs e)
        {
            // Of all the exits, only this one calls StopConnectLegacyDevice.
            App.ServiceController.StopConnectLegacyDevice();
            _content.gridSearching.Visibility = Visibility.Hidden;

            CleanUp();
            this.Close();
        }

        private void buttonStatusFailedCancel_Click(object sender, RoutedEventArgs e)
        {
            CleanUp();
            this.Close();
        }

        /// <summary>
        /// Undoes every subscription made in the Loaded handler. Without the last line, the service
        /// controller's event would keep a reference to this closed dialog and would call into it
        /// on every later status change.
        /// </summary>
        private void CleanUp()
        {
            _content.buttonBringUpPushButtonMethodInitialDialog.Click -= buttonBringUpPushButtonMethodInitialDialog_Click;
            _content.buttonGoToNearByDevicesTab.Click -= buttonGoToNearByDevicesTab_Click;
            _content.buttonSearchingCancel.Click -= buttonSearchingCancel_Click;
            _content.buttonStatusFailedCancel.Click -= buttonStatusFailedCancel_Click;
            _content.buttonStatusSucceedFinish.Click -= buttonStatusSucceedFinish_Click;

            App.ServiceController.AddingLegacyDeviceConnectionStatusChangedEvent -= ServiceController_AddingLegacyDeviceConnectionStatusChangedEvent;
        }
    }
}
