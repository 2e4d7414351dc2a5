using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTTraceControlEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTTraceControlEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTTraceControlEvents), typeof(_IBTTraceControlEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTTraceControlEvents_Event
    {
    }
}
