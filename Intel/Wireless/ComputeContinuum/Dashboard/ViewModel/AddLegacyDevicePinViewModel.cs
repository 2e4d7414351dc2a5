/*
 * Empty view model with only a parameterless constructor; it holds no state and sets nothing.
 */
using MiniDashboardLib;
using System.Windows;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    public class AddLegacyDevicePinViewModel
    {
        public AddLegacyDevicePinViewModel()
        {
        }
    }
}
