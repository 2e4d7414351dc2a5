using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTLAPApiEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTLAPApiEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTLAPApiEvents), typeof(_IBTLAPApiEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTLAPApiEvents_Event
    {
        [DispId(1)]
        void add_StateChange(_IBTLAPApiEvents_StateChangeEventHandler value);

        [DispId(1)]
        void remove_StateChange(_IBTLAPApiEvents_StateChangeEventHandler value);
    }
}
