using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTFaxApiEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTFaxApiEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTFaxApiEvents), typeof(_IBTFaxApiEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTFaxApiEvents_Event
    {
        [DispId(1)]
        void add_StateChange(_IBTFaxApiEvents_StateChangeEventHandler value);

        [DispId(1)]
        void remove_StateChange(_IBTFaxApiEvents_StateChangeEventHandler value);
    }
}
