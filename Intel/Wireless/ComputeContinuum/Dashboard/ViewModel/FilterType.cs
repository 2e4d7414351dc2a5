/*
 * Filter kinds with implicit values 0 to 5 in declaration order. Inserting a member in the middle
 * would renumber every member after it.
 */
#region using

using System;

using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;
using Intel.Wireless.ComputeContinuum.Dashboard.View;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;

using MiniDashboardLib;

#endregion

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    public enum FilterType
    {
        GetCategoryFolders,
        CurrentlyOpenedCategoryFolder,
        IncludeOfflineFavorites,
        SearchString,
        Range,
        CurrentlyOpenedFavoritesFolderId
    };
}
