using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTHSPApiEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTHSPApiEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTHSPApiEvents), typeof(_IBTHSPApiEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTHSPApiEvents_Event
    {
        [DispId(1)]
        void add_StateChange(_IBTHSPApiEvents_StateChangeEventHandler value);

        [DispId(1)]
        void remove_StateChange(_IBTHSPApiEvents_StateChangeEventHandler value);

        [DispId(2)]
        void add_ConnectRequest(_IBTHSPApiEvents_ConnectRequestEventHandler value);

        [DispId(2)]
        void remove_ConnectRequest(_IBTHSPApiEvents_ConnectRequestEventHandler value);

        [DispId(3)]
        void add_CallStatusChange(_IBTHSPApiEvents_CallStatusChangeEventHandler value);

        [DispId(3)]
        void remove_CallStatusChange(_IBTHSPApiEvents_CallStatusChangeEventHandler value);

        [DispId(4)]
        void add_PhoneStatusChange(_IBTHSPApiEvents_PhoneStatusChangeEventHandler value);

        [DispId(4)]
        void remove_PhoneStatusChange(_IBTHSPApiEvents_PhoneStatusChangeEventHandler value);
    }
}
