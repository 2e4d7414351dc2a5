using System.Windows;
using System.Timers;

using Intel.Wireless.ComputeContinuum.Dashboard.View;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel.Commands;

using MiniDashboardLib;

using Intel.Wireless.ComputeContinuum.Dashboard.Service.Packet;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    /// <summary>
    /// Lets a view model ask its view to close.
    /// </summary>
    public delegate void CloseViewDelegate();

    /// <summary>
    /// Service view models bound to one remote device; ServiceDisconnected is how they learn that
    /// device went away.
    /// </summary>
    internal interface IServiceViewModel
    {
        NodeViewModel RemoteDVM
        {
            get;
            set;
        }

        bool IsInvitor
        {
            get;
            set;
        }

        void ServiceDisconnected(NodeViewModel disconnectedDevice);
    }
}
