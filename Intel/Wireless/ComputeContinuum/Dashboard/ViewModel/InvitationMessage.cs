/*
 * Declares the internal contract for a service view model: the remote device's NodeViewModel, an
 * IsInvitor flag, and a notification that a device's service has disconnected.
 */
using System.Windows;
using System.Timers;

using Intel.Wireless.ComputeContinuum.Dashboard.View;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;

using MiniDashboardLib;

using Intel.Wireless.ComputeContinuum.Dashboard.Service.Packet;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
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
