using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTHidApiEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTHidApiEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTHidApiEvents), typeof(_IBTHidApiEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTHidApiEvents_Event
    {
        [DispId(1)]
        void add_StateChanged(_IBTHidApiEvents_StateChangedEventHandler value);

        [DispId(1)]
        void remove_StateChanged(_IBTHidApiEvents_StateChangedEventHandler value);
    }
}
