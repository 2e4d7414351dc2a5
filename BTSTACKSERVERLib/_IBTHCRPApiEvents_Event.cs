using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTHCRPApiEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTHCRPApiEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTHCRPApiEvents), typeof(_IBTHCRPApiEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTHCRPApiEvents_Event
    {
        event _IBTHCRPApiEvents_StateChangeEventHandler StateChange;
    }
}
