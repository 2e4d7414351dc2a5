using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Input;

using MiniDashboardLib;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Widgets;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View
{
    /// <summary>
    /// Interaction logic for DeviceTabsView.xaml
    /// </summary>
    public partial class DeviceTabsView : UserControl
    {
        // current tab's index
        private int mCurrentTab = -1;
        // previous tab's index
        private int mPreviousTab;

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceTabsView()
        {
            // initialize UI components
            InitializeComponent();
        }

        #region EventHandler

        /// <summary>
        /// Event Handler for (Link) Nearby Devices
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arg"></param>
        private void OnNearbyDevicesLinkClicked(object sender, EventArgs arg)
        {
            // automatically switch active tab
            tabControl.SelectedIndex = 0;
        }

        /// <summary>
        /// Event Handler for (Link) Show Offline Favorites
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arg"></param>
        private void OnShowOfflineFavoritesLinkClicked(object sender, EventArgs arg)
        {
            // Shows favorites that are currently offline in the list as well. The view model
            // applies the filter.
            ApplyFilterCommand("IncludeOfflineFavorites", true);
        }

        /// <summary>
        /// Every filter change in this view goes through here. The command parameter is always a
        /// two-element array in the order [filter name, value].
        /// </summary>
        private void ApplyFilterCommand(string filter, object value)
        {
            Log.WriteToLog("Enter DeviceTabsView.xaml.cs - ApplyFilterCommand()", Enum_LogEntrySeverity.LogInfo);
            App.HomeViewModel.ApplyFilterCommand.Execute(new object[] { filter, value });
            Log.WriteToLog("Exit  DeviceTabsView.xaml.cs - ApplyFilterCommand()", Enum_LogEntrySeverity.LogInfo);
        }

        /// <summary>
        /// Event Handler for (Button) Refresh
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arg"></param>
        private void OnRefreshLinkClicked(object sender, EventArgs arg)
        {
            App.HomeViewModel.RefreshCommand.Execute(null);
        }

        /// <summary>
        /// Handles the link clicked event
        /// </summary>
        /// <param name="sender">The button that raised the event</param>
        /// <param name="arg">Event arguments</param>
        private void OnTurnOnMyWiFiLinkClicked(object sender, EventArgs arg)
        {
            App.HomeViewModel.ToggleMyWiFiCommand.Execute(null);
        }

        /// <summary>
        /// Event Handler for (Slider) Sensitivity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSensitivitySliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The slider reports a double, and the cast truncates it, so 3.7 becomes range 3. This
            // fires on every value change during a drag, so the filter is reapplied many times per
            // drag.
            ApplyFilterCommand("Range", (int)e.NewValue);
        }

        /// <summary>
        /// Event Handler for Navigation to Tabs 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTabControlSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // if no items added, exit
            if (e.AddedItems.Count < 1)
            {
                // A cleared selection adds no items and is not a tab switch.
                return;
            }

            // if the selected item (tab) is the same as current one, exit
            if (this.mCurrentTab == tabControl.SelectedIndex)
            {
                // SelectionChanged is a routed event, so selections inside lists or combo boxes
                // within a tab also bubble up here. If the tab index has not changed, the event
                // did not come from a tab switch. It must not replay the flash or overwrite the
                // tab history.
                return;
            }

            // the tab before navigation is now the "previous" tab
            this.mPreviousTab = this.mCurrentTab;

            // show flash animation
            var flash = this.Resources["SB_tabflash"] as Storyboard;
            // The flash replays only on a real tab switch, after the history has been saved.
            flash.Begin();

            // show/hide Filter & Search panels according to selected tab
            if (tabControl.SelectedItem == TAB_NearbyDevices)
            {
                // The Nearby and Favorites tabs both use the range and search filters.
                GR_Sensitivity.Visibility = System.Windows.Visibility.Visible;
                GR_Search.Visibility = System.Windows.Visibility.Visible;
            }
            else if (tabControl.SelectedItem == TAB_FavoriteDevices)
            {
                GR_Sensitivity.Visibility = System.Windows.Visibility.Visible;
                GR_Search.Visibility = System.Windows.Visibility.Visible;
            }
            else if (tabControl.SelectedItem == TAB_WCIDN)
            {
                // Hidden, not Collapsed, so the nav canvas keeps its layout while the panels are
                // unused. A tab not listed here keeps whatever visibility the previous tab left.
                GR_Sensitivity.Visibility = System.Windows.Visibility.Hidden;
                GR_Search.Visibility = System.Windows.Visibility.Hidden;
            }
            else if (tabControl.SelectedItem == TAB_Sync)
            {
                GR_Sensitivity.Visibility = System.Windows.Visibility.Hidden;
                GR_Search.Visibility = System.Windows.Visibility.Hidden;
            }

            // update current tab with the new (active) one
            this.mCurrentTab = tabControl.SelectedIndex;
        }

        /// <summary>
        /// Shows previous tab
        /// </summary>
        public void NavigateToPreviousTab()
        {
            // Going back to the tab already shown would raise no selection change. In that case
            // the first tab (Nearby Devices) is shown instead.
            if (this.mCurrentTab != this.mPreviousTab && this.mPreviousTab >= 0)
            {
                tabControl.SelectedIndex = this.mPreviousTab;
            }
            else
            {
                tabControl.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Event Handler for Emphasizing Search String Label when SearchTextBox Gets Focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSearchTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            // Hides the hint label so it does not overlap the typed text.
            this.TB_Search.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Event Handler for De-Emphasizing Search String Label when SearchTextBox Lost Focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSearchTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // The hint returns only when the box is left empty.
            if (string.IsNullOrEmpty(tb.Text))
            {
                this.TB_Search.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.TB_Search.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Event Handler for Search TextBox's TextChanged Event 
        /// whenever user types a letter/digit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSearchTextBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            // Each keystroke reapplies the filter. Clearing the box sends an empty search string.
            ApplyFilterCommand("SearchString", TBox_Search.Text);
        }

        /// <summary>
        /// When user navigates in a text box with Tab key, automatically select all to let user type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnSearchTextBoxGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// When user clicks on a text box, automatically select all to let user type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnSearchTextBoxGotMouseCapture(object sender, MouseEventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }
        
        /// <summary>
        /// Event Handler for DragEnter on the FavoriteDevices Tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TAB_FavoriteDevices_DragEnter(object sender, DragEventArgs e)
        {
            Node draggednode = null;

            // Other data is left unhandled, so the tab's default drag effects apply.
            if (e.Data.GetDataPresent(typeof(DeviceNode)) == false)
            {
                return;
            }

            // DeviceNode is read through its base Node to reach NodeType and DVM.
            draggednode = e.Data.GetData(typeof(DeviceNode)) as Node;

            if (draggednode.NodeType == NodeType.Device)
            {
                if (draggednode.DVM.Device.MiniDashDevice.IsFavorite)
                {
                    // Passing the source's allowed effects lets the drag source choose copy or
                    // move. Favorite and non-favorite device nodes get the same result here.
                    e.Effects = e.AllowedEffects;
                    e.Handled = true;
                    return;
                }
            }
            e.Effects = e.AllowedEffects;
            e.Handled = true;
        }

        /// <summary>
        /// Event Handler for DragOver on the FavoriteDevices Tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TAB_FavoriteDevices_DragOver(object sender, DragEventArgs e)
        {
            Node draggednode = null;

            // Same rules as DragEnter. DragOver repeats while the pointer moves, and the effects
            // are set on each event. The most recent DragOver decides the cursor and whether Drop
            // is raised.
            if (e.Data.GetDataPresent(typeof(DeviceNode)) == false)
            {
                return;
            }

            draggednode = e.Data.GetData(typeof(DeviceNode)) as Node;

            if (draggednode.NodeType == NodeType.Device)
            {
                if (draggednode.DVM.Device.MiniDashDevice.IsFavorite)
                {
                    e.Effects = e.AllowedEffects;
                    e.Handled = true;
                    return;
                }
            }
            e.Effects = e.AllowedEffects;
            e.Handled = true;
        }

        /// <summary>
        /// Drop Handler for Favorite Devices Tab Context
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TAB_FavoriteDevices_Drop(object sender, DragEventArgs e)
        {
            Node draggednode = null;

            //if data is not what we are expecting, return
            if (e.Data.GetDataPresent(typeof(DeviceNode)) == false)
            {
                return;
            }

            // Save the dragged node
            draggednode = e.Data.GetData(typeof(DeviceNode)) as Node;

            // if dropped on no location return
            if (App.HomeViewModel.CurrentFilters.CurrentlyOpenedFavoritesFolderId == -1)
            {
                // -1 means no favorites folder is open, so the drop has no target and is ignored.
                return;
            }

            // Only favorite device nodes are acted on. Other node types and non-favorite devices
            // are accepted by DragOver but change nothing when dropped.
            if (draggednode.NodeType == NodeType.Device)
            {
                if (draggednode.DVM.Device.MiniDashDevice.IsFavorite)
                {
                    // Check if keyboard shortcut CTL is pressed
                    bool IsCtlDrop = false;
                    // KeyStates is a flags value, so the Control bit is masked out and tested.
                    if ((e.KeyStates & DragDropKeyStates.ControlKey) > DragDropKeyStates.None)
                    {
                        IsCtlDrop = true;
                    }
                    else
                    {
                        IsCtlDrop = false;
                    }

                    if (IsCtlDrop == true)
                    {
                        // Ctrl-drop copies the device. Otherwise the device is moved, and only the
                        // move call receives the id of the currently open folder.
                        App.Favorites.CopyFavoriteDeviceToFavoriteRootFolder((DeviceNode)draggednode);
                    }
                    else
                    {
                        App.Favorites.MoveFavoriteDeviceToFavoriteRootFolder((DeviceNode)draggednode, App.HomeViewModel.CurrentFilters.CurrentlyOpenedFavoritesFolderId);
                    }
                }
            }
        }

        #endregion
    }
}
