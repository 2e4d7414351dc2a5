using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTDUNApiEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTDUNApiEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTDUNApiEvents), typeof(_IBTDUNApiEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTDUNApiEvents_Event
    {
        event _IBTDUNApiEvents_StateChangeEventHandler StateChange;
    }
}
