using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTBUSApiEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTBUSApiEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTBUSApiEvents), typeof(_IBTBUSApiEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTBUSApiEvents_Event
    {
        event _IBTBUSApiEvents_OnResponseEventHandler OnResponse;

        event _IBTBUSApiEvents_OnActiveSyncStateEventHandler OnActiveSyncState;
    }
}
