/*
 * Callback that reports a favorites change, with its RefreshFavoriteReason and the affected
 * DeviceNode.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    public delegate void FavoriteInfoChangedDelegate(RefreshFavoriteReason refreshReason, DeviceNode deviceNode);
}
