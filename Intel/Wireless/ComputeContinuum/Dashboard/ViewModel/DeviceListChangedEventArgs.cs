using System;
using System.Collections.Generic;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    /// <summary>
    /// The device UIDs a change of the device list added, changed and removed.
    /// </summary>
    public class DeviceListChangedEventArgs : EventArgs
    {
        public DeviceListChangedEventArgs(List<string> addedDeviceGUIDs, List<string> changedDeviceGUIDs, List<string> removedDeviceGUIDs)
        {
            AddedDeviceGUIDs = addedDeviceGUIDs;
            ChangedDeviceGUIDs = changedDeviceGUIDs;
            RemovedDeviceGUIDs = removedDeviceGUIDs;
        }

        public List<string> AddedDeviceGUIDs { get; private set; }
        public List<string> ChangedDeviceGUIDs { get; private set; }
        public List<string> RemovedDeviceGUIDs { get; private set; }
    }
}
