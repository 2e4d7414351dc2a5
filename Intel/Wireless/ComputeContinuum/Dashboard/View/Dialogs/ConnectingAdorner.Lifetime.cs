namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    using System.Windows;
    using System.Windows.Documents;
    using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
    using MiniDashboardLib;

    partial class ConnectingAdorner
    {
        /// <summary>
        /// Covers elementToAdorn and disables elementToDisable until the service window's service to
        /// the invited device is connected, or its connecting has ended.
        /// </summary>
        public ConnectingAdorner(FrameworkElement elementToAdorn, FrameworkElement elementToDisable, Window serviceWindow, Enum_ServiceType serviceType, NodeViewModel invitedDVM)
            : base(elementToAdorn)
        {
            _elementToAdorn = elementToAdorn;
            _elementToDisable = elementToDisable;
            _serviceWindowViewModel = (IServiceViewModel)serviceWindow.DataContext;
            _serviceType = serviceType;
            _invitedDVM = invitedDVM;

            CreateAdorner();
            _elementToDisable.IsEnabled = false;
            _elementToAdorn.SizeChanged += OnElementToAdornSizeChanged;
            _Controller = App.DataStore.Controller;
            _Controller.OnConnectionStatusChanged += Controller_OnConnectionStatusChanged;

            // The service may have connected before the window was loaded.
            Service service = _invitedDVM.Device.GetMiniDashService(_serviceType);
            if (service != null)
            {
                HandleOnConnectionStatusChanged(service, service.ConnectionStatus);
            }
        }

        public void Cleanup()
        {
            _Controller.OnConnectionStatusChanged -= Controller_OnConnectionStatusChanged;
            _elementToAdorn.SizeChanged -= OnElementToAdornSizeChanged;
        }

        /// <summary>
        /// Only this window's service type to the invited device counts. While it is connecting the
        /// overlay stays; once it is connected, or the attempt has ended, the overlay goes and the
        /// window can be used.
        /// </summary>
        private void HandleOnConnectionStatusChanged(Service changedService, Enum_ConnectionStatus newStatus)
        {
            if (changedService == null || changedService.ServiceType != _serviceType
                || changedService.Device.DeviceUID != _invitedDVM.Device.MiniDashDevice.DeviceUID
                || newStatus == Enum_ConnectionStatus.Connecting || newStatus == Enum_ConnectionStatus.IPConnected)
            {
                return;
            }

            Visibility = Visibility.Collapsed;
            _elementToDisable.IsEnabled = true;
        }
    }
}
