using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View
{
    /// <summary>
    /// Interaction logic for NodeContextMenu.xaml
    /// </summary>
    public partial class NodeContextMenu
    {
        /// <summary>
        /// The context menu is defined in XAML, and InitializeComponent loads it.
        /// </summary>
        public NodeContextMenu()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The node the menu was last opened on (the DataContext of the node view it belongs to);
        /// kept because the menu has closed by the time an item's Click runs.
        /// </summary>
        private Node mTargetNode;

        /// <summary>
        /// A device offers Block and Rename, a favorite group offers Rename and Delete. A node with
        /// nothing to offer closes the menu.
        /// </summary>
        private void OnOpened(object sender, RoutedEventArgs e)
        {
            FrameworkElement target = this.PlacementTarget as FrameworkElement;
            this.mTargetNode = (target != null) ? target.DataContext as Node : null;

            bool isDevice = this.mTargetNode is DeviceNode;
            bool isGroup = this.mTargetNode is FavoriteFolderNode;

            this.BlockMenuItem.Visibility = isDevice ? Visibility.Visible : Visibility.Collapsed;
            this.AddSyncDeviceMenuItem.Visibility = (isDevice && !this.mTargetNode.DVM.Device.IsSyncDevice) ? Visibility.Visible : Visibility.Collapsed;
            this.RemoveSyncDeviceMenuItem.Visibility = (isDevice && this.mTargetNode.DVM.Device.IsSyncDevice) ? Visibility.Visible : Visibility.Collapsed;
            this.RenameMenuItem.Visibility = (isDevice || isGroup) ? Visibility.Visible : Visibility.Collapsed;
            this.DeleteMenuItem.Visibility = isGroup ? Visibility.Visible : Visibility.Collapsed;

            if (!isDevice && !isGroup)
            {
                this.IsOpen = false;
            }
        }

        private void OnBlockClicked(object sender, RoutedEventArgs e)
        {
            Node node = this.mTargetNode;
            if (CCDashDialog.ShowBlockDeviceDlg(node) == DialogButtonType.Block)
            {
                node.DVM.Device.MiniDashDevice.IsBlocked = true;
            }
        }

        /// <summary>
        /// A sync device is listed in the Sync tab (the setter refreshes the home view).
        /// </summary>
        private void OnAddSyncDeviceClicked(object sender, RoutedEventArgs e)
        {
            this.mTargetNode.DVM.Device.IsSyncDevice = true;
        }

        private void OnRemoveSyncDeviceClicked(object sender, RoutedEventArgs e)
        {
            this.mTargetNode.DVM.Device.IsSyncDevice = false;
        }

        /// <summary>
        /// A device's new name is its FriendlyName, which DisplayName shows once the lists are
        /// rebuilt.
        /// </summary>
        private void OnRenameClicked(object sender, RoutedEventArgs e)
        {
            Node node = this.mTargetNode;
            string newDeviceName;
            if (node is FavoriteFolderNode)
            {
                App.Favorites.RenameFavoriteFolder((FavoriteFolderNode)node);
            }
            else if (CCDashDialog.ShowRenameDeviceDlg(node, out newDeviceName) == DialogButtonType.Save)
            {
                node.DVM.Device.MiniDashDevice.FriendlyName = newDeviceName;
                App.HomeViewModel.Update();
            }
        }

        private void OnDeleteClicked(object sender, RoutedEventArgs e)
        {
            App.Favorites.RemoveFavoriteFolder((FavoriteFolderNode)this.mTargetNode);
        }
    }
}
