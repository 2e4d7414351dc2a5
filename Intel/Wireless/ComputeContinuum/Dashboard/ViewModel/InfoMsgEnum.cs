/*
 * Informational message identifiers numbered 0 to 15, with None as 0. They cover adapter and radio
 * state, empty category or favorite folders, search criteria with no matches, and nearby-device
 * search progress.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    public enum InfoMsgEnum
    {
        None = 0,
        AdapterNotAvailable = 1,
        HardwareRadioSwitchOffMsg = 2,
        EmptyCategoryFolderMsg = 3,
        NoCategorySearchCriteriaMsg = 4,
        NoNearbySearchCriteriaMsg = 5,
        NoNearbyDetectedMsgWithRefresh = 6,
        NoNearbyDetectedMsgWithMyWiFiOn = 7,
        PreparingToSearchForNearbyDevices = 8,
        EmptyFavoriteFolderMsg = 9,
        EmptyFavoriteFolderMsgWithTip = 10,
        NoFavoritesDefinedMsg = 11,
        NoFavoritesSearchCriteriaMsg = 12,
        NoFavoritesDetectedMsg = 13,
        NoFavoritesDetectedMsgWithTip = 14,
        SearchingForNearbyDevices = 15,
    }
}
