/*
 * User control whose handlers only forward to commands on the shared App.HomeViewModel, so the
 * filter and Wi-Fi state live there. Filter changes go through ApplyFilterCommand as a two-element
 * array that holds a filter name and its new value.
 */
using System.Windows;
using System.Windows.Controls;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View
{
    public partial class NearbyView : UserControl
    {
        public NearbyView()
        {
            InitializeComponent();
        }

        private void OnTurnOnMyWiFiLinkClicked(object sender, System.EventArgs arg)
        {
            App.HomeViewModel.ToggleMyWiFiCommand.Execute(null);
        }

        private void OnRefreshLinkClicked(object sender, System.EventArgs arg)
        {
            App.HomeViewModel.RefreshCommand.Execute(null);
        }

        /// <summary>
        /// The check box groups the nearby devices into category folders; Back leaves the open
        /// category folder.
        /// </summary>
        private void OnGroupByTypeChanged(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable, so comparing it with true maps both unchecked and
            // indeterminate to false.
            App.HomeViewModel.ApplyFilterCommand.Execute(new object[] { "GetCategoryFolders", this.CB_NearbyGroupByType.IsChecked == true });
        }

        private void OnBackClicked(object sender, RoutedEventArgs e)
        {
            // The opened-folder filter is set to its default value from CurrentFilters.
            App.HomeViewModel.ApplyFilterCommand.Execute(new object[] { "CurrentlyOpenedCategoryFolder", Intel.Wireless.ComputeContinuum.Dashboard.ViewModel.CurrentFilters.DEFAULT_CurrentlyOpenedCategoryFolder });
        }
    }
}
