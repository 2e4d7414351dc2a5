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
    }
}
