using System.Windows;
using System.Windows.Controls;
using System;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View
{
    /// <summary>
    /// Interaction logic for FavoritesView.xaml
    /// </summary>
    public partial class FavoritesView : UserControl
    {

        public FavoritesView()
        {
            InitializeComponent();
        }

        // The UserControl is used in two places, the Default UserControl for 
        // DetailedDeviceView and FavoritesView. The Datacontext is controlled
        // by the MainWindow C# code not xaml binding, therefore it would be null 
        // when accessed by the DetailedDeviceView, if this reference code was 
        // compiled in the DF module.
        private void OnNearbyDevicesLinkClicked(object sender, EventArgs arg)
        {
            // Does nothing when the main window is not a HomeView.
            HomeView home = Application.Current.MainWindow as HomeView;
            if (home != null)
            {
                home.DeviceTabs.tabControl.SelectedIndex = 0; // Nearby Device = first tab
            }
        }

        private void OnRefreshLinkClicked(object sender, EventArgs arg)
        {
            App.HomeViewModel.RefreshCommand.Execute(null);
        }

        private void OnTurnOnMyWiFiLinkClicked(object sender, EventArgs arg)
        {
            App.HomeViewModel.ToggleMyWiFiCommand.Execute(null);
        }

        private void OnAddGroupClicked(object sender, RoutedEventArgs e)
        {
            App.Favorites.CreateNewFavoriteFolder();
        }

        /// <summary>
        /// Back leaves the open favorite group for the top level.
        /// </summary>
        private void OnBackClicked(object sender, RoutedEventArgs e)
        {
            App.HomeViewModel.ApplyFilterCommand.Execute(new object[] { "CurrentlyOpenedFavoritesFolderId", Intel.Wireless.ComputeContinuum.Dashboard.ViewModel.CurrentFilters.DEFAULT_CurrentlyOpenedFavoritesFolderId });
        }

        private void OnOfflineFavoritesChanged(object sender, RoutedEventArgs e)
        {
            App.HomeViewModel.ApplyFilterCommand.Execute(new object[] { "IncludeOfflineFavorites", this.CB_FavoriteOfflineFavorites.IsChecked == true });
        }

        /// <summary>
        /// Method when Show Offline Favorites link is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnShowOfflineFavoritesLinkClicked(object sender, RoutedEventArgs e)
        {
            // Ticks the box so it matches the filter turned on below; the filter command takes a
            // name and a value.
            this.CB_FavoriteOfflineFavorites.IsChecked = true;
            App.HomeViewModel.ApplyFilterCommand.Execute(new object[] { "IncludeOfflineFavorites", true });
        }
    }

}
