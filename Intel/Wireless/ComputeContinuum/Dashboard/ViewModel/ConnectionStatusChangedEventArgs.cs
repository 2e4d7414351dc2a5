using System;
using MiniDashboardLib;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    /// <summary>
    /// A service of a device and the connection status it moved to.
    /// </summary>
    public class ConnectionStatusChangedEventArgs : EventArgs
    {
        public ConnectionStatusChangedEventArgs(MiniDashboardLib.Service changedService, Enum_ConnectionStatus newStatus)
        {
            ChangedService = changedService;
            NewStatus = newStatus;
        }

        public MiniDashboardLib.Service ChangedService { get; private set; }
        public Enum_ConnectionStatus NewStatus { get; private set; }
    }
}
