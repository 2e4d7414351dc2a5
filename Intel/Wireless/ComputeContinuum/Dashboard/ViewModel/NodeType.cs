/*
 * Node kinds: a device, a favorite folder or a category folder, with the implicit values 0 to 2 in
 * that order.
 */
#region using


using MiniDashboardLib;

using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;

#endregion

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    #region using


    using MiniDashboardLib;

    using Intel.Wireless.ComputeContinuum.Dashboard.Common;
    using Intel.Wireless.ComputeContinuum.Dashboard.Model;

    #endregion

    public enum NodeType
    {
        Device,
        FavoriteFolder,
        CategoryFolder
    }
}
