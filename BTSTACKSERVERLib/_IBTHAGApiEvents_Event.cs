using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTHAGApiEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTHAGApiEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTHAGApiEvents), typeof(_IBTHAGApiEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTHAGApiEvents_Event
    {
        event _IBTHAGApiEvents_StateChangeEventHandler StateChange;

        event _IBTHAGApiEvents_ConnectRequestEventHandler ConnectRequest;

        event _IBTHAGApiEvents_VRStateChangeEventHandler VRStateChange;

        event _IBTHAGApiEvents_AVStreamingChangeEventHandler AVStreamingChange;
    }
}
