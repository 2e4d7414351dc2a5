using System;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    /// <summary>
    /// Filter state for the device list. A new instance holds the DEFAULT_ values below, which
    /// callers can also use to reset a single field.
    /// </summary>
    public class CurrentFilters
    {
        public const DeviceCategory DEFAULT_CurrentlyOpenedCategoryFolder = DeviceCategory.None;
        public const int DEFAULT_CurrentlyOpenedFavoritesFolderId = -1;
        public const bool DEFAULT_GetCategoryFolders = false;
        public const bool DEFAULT_IncludeOfflineFavorites = false;
        public const int DEFAULT_Range = 5;
        /// <summary>
        /// The default search string is null, not empty.
        /// </summary>
        public const string DEFAULT_SearchString = null;

        public CurrentFilters()
        {
            CurrentlyOpenedCategoryFolder = DEFAULT_CurrentlyOpenedCategoryFolder;
            CurrentlyOpenedFavoritesFolderId = DEFAULT_CurrentlyOpenedFavoritesFolderId;
            GetCategoryFolders = DEFAULT_GetCategoryFolders;
            IncludeOfflineFavorites = DEFAULT_IncludeOfflineFavorites;
            Range = DEFAULT_Range;
            SearchString = DEFAULT_SearchString;
        }

        public bool GetCategoryFolders 
        { 
            get; 
            set; 
        }

        public DeviceCategory CurrentlyOpenedCategoryFolder 
        { 
            get; 
            set; 
        }

        public bool IncludeOfflineFavorites 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// IncludeOffline has no DEFAULT_ constant and starts as false.
        /// </summary>
        public bool IncludeOffline 
        { 
            get; 
            set; 
        }

        public string SearchString 
        { 
            get; 
            set; 
        }

        public int Range
        {
            get;
            set;
        }

        public int CurrentlyOpenedFavoritesFolderId 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// The Nearby tab shows available devices (all with IncludeOffline) of the opened category
        /// folder, within range and matching the search text.
        /// </summary>
        public bool IsShownInNearby(NodeViewModel dvm)
        {
            if (!IncludeOffline && !dvm.IsAvailable)
            {
                return false;
            }
            if (CurrentlyOpenedCategoryFolder != DeviceCategory.None && dvm.Device.Category != CurrentlyOpenedCategoryFolder)
            {
                return false;
            }
            return IsInRangeAndSearch(dvm);
        }

        /// <summary>
        /// The Favorites tab shows favorite devices, offline ones only with IncludeOfflineFavorites,
        /// within range and matching the search text.
        /// </summary>
        public bool IsShownInFavorites(NodeViewModel dvm)
        {
            if (!dvm.IsFavorite)
            {
                return false;
            }
            if (!IncludeOfflineFavorites && !dvm.IsAvailable)
            {
                return false;
            }
            return IsInRangeAndSearch(dvm);
        }

        /// <summary>
        /// Range 5 (the widest) takes every signal level from zero bars up; each step down needs one
        /// more bar. The search text matches anywhere in the name, ignoring case.
        /// </summary>
        private bool IsInRangeAndSearch(NodeViewModel dvm)
        {
            if (!string.IsNullOrEmpty(SearchString) && dvm.DisplayName.IndexOf(SearchString.Trim(), StringComparison.OrdinalIgnoreCase) < 0)
            {
                return false;
            }
            return (int)dvm.Device.MiniDashDevice.SignalBars >= DEFAULT_Range - Range;
        }
    }
}
