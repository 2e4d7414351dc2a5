using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTSPPApiEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTSPPApiEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTSPPApiEvents), typeof(_IBTSPPApiEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTSPPApiEvents_Event
    {
        [DispId(1)]
        void add_StateChange(_IBTSPPApiEvents_StateChangeEventHandler value);

        [DispId(1)]
        void remove_StateChange(_IBTSPPApiEvents_StateChangeEventHandler value);
    }
}
