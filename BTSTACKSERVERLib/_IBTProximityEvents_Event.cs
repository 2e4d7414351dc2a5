using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTProximityEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTProximityEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTProximityEvents), typeof(_IBTProximityEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTProximityEvents_Event
    {
        event _IBTProximityEvents_OnProximityStatusChangeEventHandler OnProximityStatusChange;
    }
}
