/*
 * Callback for the outcome of a legacy-device add attempt: a success flag, plus any number of
 * extra values through params.
 */
using System.Windows;

using Intel.Wireless.ComputeContinuum.Dashboard.View;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    public delegate void AddingLegacyDeviceConnectionStatusChangedDelegate(bool isSucceed, params object[] parameters);
}
