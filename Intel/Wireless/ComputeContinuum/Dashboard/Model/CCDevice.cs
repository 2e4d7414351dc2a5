namespace Intel.Wireless.ComputeContinuum.Dashboard.Model
{
    using MiniDashboardLib;
    using System.Collections.Generic;
    using System.Linq;
    using Intel.FileSync;

    /// <summary>
    /// Class representing a device on the CCDash side
    /// </summary>
    public class CCDevice
    {
        /// <summary>
        /// Wraps a MiniDashboardLib Device, and every device-level property reads through to it.
        /// </summary>
        private Device _miniDashDevice;
        private List<CCService> services;

        /// <summary>
        /// Instantiates a CCDevice object with a MiniDashboardLib.Device object
        /// </summary>
        /// <param name="device">the MiniDashboardLib.Device representing the device on CCDash</param>
        public CCDevice(Device device)
        {
            if (device == null)
            {
                throw new System.ArgumentNullException();
            }

            this._miniDashDevice = device;

            // The service wrappers are built once here, so SupportedServices and the instance
            // GetMiniDashService see only the services present at construction. The connection
            // checks below read _miniDashDevice.Services live. A service element that is not a
            // Service throws InvalidCastException.
            services = device.Services.Select(s => new CCService((Service)s)).ToList();
        }

        /// <summary>
        /// Returns whether the device is a favorite
        /// </summary>
        /// <returns>true if favorite</returns>
        public bool IsFavorite
        {
            get
            {
                return _miniDashDevice.IsFavorite;

            }
        }

        /// <summary>
        /// Returns if laplink enabled for this device
        /// </summary>
        public bool IsSyncEnabled
        {
            get
            {
                // This requires both that this device offers Laplink and that Laplink is enabled
                // in the controller. The enabled state is asked without reference to this device.
                return services.Any(s => s.MiniDashService.ServiceType == Enum_ServiceType.Laplink && App.DataStore.Controller.GetServiceEnabledState(Enum_ServiceType.Laplink));
            }
        }

        /// <summary>
        /// Returns if this device is a sync device
        /// </summary>
        public bool IsSyncDevice
        {
            get { return _miniDashDevice.IsSync; }

            set
            {
                // The value goes to the library device first, then the home view refreshes.
                // HomeViewModel can be null before the home view exists.
                _miniDashDevice.IsSync = value;
                if (App.HomeViewModel != null)
                {
                    App.HomeViewModel.Update();
                }
            }
        }

        /// <summary>
        /// Returns the device category
        /// </summary>
        public DeviceCategory Category
        {
            // A plain cast, so values outside DeviceCategory pass through unchanged.
            get { return (DeviceCategory)_miniDashDevice.Category; }
        }

        /// <summary>
        /// Returns the device sub category
        /// </summary>
        public short Subcategory
        {
            get { return _miniDashDevice.Subcategory; }
        }

        /// <summary>
        /// Gets the MiniDashboardLib.Device object representing the device in MiniDashboardLib
        /// </summary>
        public Device MiniDashDevice
        {
            get
            {
                return _miniDashDevice;
            }
        }

        /// <summary>
        /// Gets the list of CCServices offered by this device
        /// </summary>
        public IEnumerable<CCService> SupportedServices
        {
            get
            {
                return services;
            }
        }

        /// <summary>
        /// Gets the MiniDashboardLib object for a given service type offered by this device
        /// </summary>
        /// <param name="inType"></param>
        /// <returns></returns>
        public Service GetMiniDashService(Enum_ServiceType inType)
        {
            // Returns the first service of that type, or null when none is offered.
            if (SupportedServices != null)
            {
                foreach (CCService ccService in SupportedServices)
                {
                    if (ccService.MiniDashService.ServiceType == inType)
                    {
                        return ccService.MiniDashService;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reads Device.Services directly, so it works on a Device with no CCDevice wrapper. A null
        /// device or null services gives null.
        /// </summary>
        public static Service GetMiniDashService(Device inDevice, Enum_ServiceType inType)
        {
            if (inDevice != null && inDevice.Services != null)
            {
                foreach (Service s in inDevice.Services)
                {
                    if (s.ServiceType == inType)
                    {
                        return s;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true if the basic peer to peer connection service is supported
        /// </summary>
        public bool AllowBasicP2PConnection
        {
            get
            {
                return GetMiniDashService(Enum_ServiceType.BasicP2PConnection) != null;
            }
        }

        /// <summary>
        /// Returns true if file sharing service is available on the device(s), otherwise returns false.
        /// </summary>
        public bool AllowFileTransfer
        {
            get 
            {
                return GetMiniDashService(Enum_ServiceType.FileSharing) != null;
            }
        }

        /// <summary>
        /// Returns true if chat service is available on the device(s), otherwise returns false.
        /// </summary>
        public bool AllowChat
        {
            get
            {
                return this.GetMiniDashService(Enum_ServiceType.Chat) != null;
            }
        }

        /// <summary>
        /// Returns true if screen share service is available on the device(s), otherwise returns false.
        /// </summary>
        public bool AllowScreenShare
        {
            get
            {
                return this.GetMiniDashService(Enum_ServiceType.ScreenSharing) != null;
            }
        }

        /// <summary>
        /// Returns true if any service is IP or socket connected
        /// </summary>
        public bool IsAnyServiceIPorSocketConnected()
        { 
            if (_miniDashDevice != null && _miniDashDevice.Services != null)
            {
                foreach (Service s in _miniDashDevice.Services)
                {
                    // Both IPConnected and SocketConnected count, and any other status does not.
                    if (s.ConnectionStatus == Enum_ConnectionStatus.IPConnected || s.ConnectionStatus == Enum_ConnectionStatus.SocketConnected)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true if the socket is connected for a given service
        /// </summary>
        /// <param name="inType">the service to check</param>
        /// <returns></returns>
        public bool IsServiceSocketConnected(Enum_ServiceType inType)
        {
            if (_miniDashDevice != null && _miniDashDevice.Services != null)
            {
                foreach (Service s in _miniDashDevice.Services)
                {
                    // Only SocketConnected counts here, unlike IsServiceIPorSocketConnected.
                    if (s.ServiceType == inType && s.ConnectionStatus == Enum_ConnectionStatus.SocketConnected)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true if inType service is supported
        /// and an IP or socket connection to device has been established for this service
        /// </summary>
        /// <param name="inType">the service to check</param>
        /// <returns></returns>
        public bool IsServiceIPorSocketConnected(Enum_ServiceType inType)
        {
            if (_miniDashDevice != null && _miniDashDevice.Services != null)
            {
                foreach (Service s in _miniDashDevice.Services)
                {
                    // Every service of the type is checked, so any connected one makes this true,
                    // while GetMiniDashService returns only the first.
                    if (s.ServiceType == inType)
                    {
                        if (s.ConnectionStatus == Enum_ConnectionStatus.IPConnected || s.ConnectionStatus == Enum_ConnectionStatus.SocketConnected)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the device UID of this device
        /// </summary>
        public string CCDeviceUID
        {
            get { return _miniDashDevice.DeviceUID; }
        }



        /// <summary>
        /// Returns true if this is the local device
        /// </summary>
        public bool IsLocalDevice
        {
            // Ordinal string comparison of UIDs. App.DataStore.LocalDevice must already be set.
            get { return this.CCDeviceUID == App.DataStore.LocalDevice.Device.CCDeviceUID; }
        }


    }
}
