using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTSYNCDataCallbackEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTSYNCDataCallbackEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTSYNCDataCallbackEvents), typeof(_IBTSYNCDataCallbackEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTSYNCDataCallbackEvents_Event
    {
        event _IBTSYNCDataCallbackEvents_OnDataRequestEventHandler OnDataRequest;
    }
}
