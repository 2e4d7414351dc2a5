using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTMApiEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTMApiEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTMApiEvents), typeof(_IBTMApiEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTMApiEvents_Event
    {
        [DispId(1)]
        void add_ConfigurationReset(_IBTMApiEvents_ConfigurationResetEventHandler value);

        [DispId(1)]
        void remove_ConfigurationReset(_IBTMApiEvents_ConfigurationResetEventHandler value);

        [DispId(2)]
        void add_DeviceReset(_IBTMApiEvents_DeviceResetEventHandler value);

        [DispId(2)]
        void remove_DeviceReset(_IBTMApiEvents_DeviceResetEventHandler value);

        [DispId(3)]
        void add_DeviceStatus(_IBTMApiEvents_DeviceStatusEventHandler value);

        [DispId(3)]
        void remove_DeviceStatus(_IBTMApiEvents_DeviceStatusEventHandler value);
    }
}
