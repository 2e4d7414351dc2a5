namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    #region namespaces

    using System.Collections.Generic;
    using Intel.Wireless.ComputeContinuum.Dashboard.Model;

    #endregion

    /// <summary>
    /// A device in the nearby and favorites lists.
    /// </summary>
    public class DeviceNode : Node
    {
        public DeviceNode(NodeViewModel nodeViewModel)
            : base(nodeViewModel)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.Device; }
        }

        /// <summary>
        /// Empty when the view model hides the device name, e.g. where a link already shows it.
        /// </summary>
        public override string DisplayName
        {
            get { return DVM.ShowDeviceName ? DVM.DisplayName : string.Empty; }
        }

        public CCDevice Device
        {
            get { return DVM.Device; }
        }

        /// <summary>
        /// IDs of the favorite folders holding this device, read from the current favorites
        /// structure.
        /// </summary>
        public IEnumerable<int> BelongsToFavoriteFolders
        {
            get { return App.Favorites.GetFavoriteFolderIdsForDevice(Device.CCDeviceUID); }
        }
    }
}
