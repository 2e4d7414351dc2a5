using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTGNWApiEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTGNWApiEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTGNWApiEvents), typeof(_IBTGNWApiEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTGNWApiEvents_Event
    {
        [DispId(1)]
        void add_StateChange(_IBTGNWApiEvents_StateChangeEventHandler value);

        [DispId(1)]
        void remove_StateChange(_IBTGNWApiEvents_StateChangeEventHandler value);
    }
}
