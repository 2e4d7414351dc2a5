/*
 * Why favorites were refreshed, passed as the first argument of FavoriteInfoChangedDelegate and
 * numbered 0 to 8, with Initialization as 0.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    public enum RefreshFavoriteReason
    {
        Initialization = 0,
        DeviceFavoriteSettingToggled = 1,
        FavoriteFolderCreated = 2,
        FavoriteFolderRemoved = 3,
        FavoriteFolderRenamed = 4,
        FavoriteDeviceCopiedToFavoriteFolder = 5,
        FavoriteDeviceMovedToFavoriteFolder = 6,
        FavoriteDeviceCopiedToRootFolder = 7,
        FavoriteDeviceMovedToRootFolder = 8,
    }
}
