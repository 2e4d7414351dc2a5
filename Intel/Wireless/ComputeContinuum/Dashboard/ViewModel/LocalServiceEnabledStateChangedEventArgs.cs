using System;
using MiniDashboardLib;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    /// <summary>
    /// A local service type that was switched on or off.
    /// </summary>
    public class LocalServiceEnabledStateChangedEventArgs : EventArgs
    {
        public LocalServiceEnabledStateChangedEventArgs(Enum_ServiceType serviceType, bool isEnabled)
        {
            ServiceType = serviceType;
            IsEnabled = isEnabled;
        }

        public Enum_ServiceType ServiceType { get; private set; }
        public bool IsEnabled { get; private set; }
    }
}
