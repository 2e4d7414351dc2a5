using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTVDPApiEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTVDPApiEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTVDPApiEvents), typeof(_IBTVDPApiEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTVDPApiEvents_Event
    {
        [DispId(1)]
        void add_OnVdpStatusChange(_IBTVDPApiEvents_OnVdpStatusChangeEventHandler value);

        [DispId(1)]
        void remove_OnVdpStatusChange(_IBTVDPApiEvents_OnVdpStatusChangeEventHandler value);
    }
}
