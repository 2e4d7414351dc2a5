/*
 * Declares the managed event surface for the object push source interface. Because of the
 * ComEventInterface attribute, the runtime sends each add_ and remove_ call to
 * _IBTOPPApiEvents_EventProvider rather than to the COM object. Each of the nine events has one
 * add and one remove method, and both are tagged with the DispId of the matching _IBTOPPApiEvents
 * method.
 */
using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTOPPApiEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTOPPApiEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTOPPApiEvents), typeof(_IBTOPPApiEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTOPPApiEvents_Event
    {
        /// <summary>
        /// The DispId on an add or remove method must equal the DispId of the source method it
        /// subscribes to, so OnPull's pair uses 1, just as _IBTOPPApiEvents.OnPull does.
        /// </summary>
        [DispId(1)]
        void add_OnPull(_IBTOPPApiEvents_OnPullEventHandler value);

        [DispId(1)]
        void remove_OnPull(_IBTOPPApiEvents_OnPullEventHandler value);

        [DispId(2)]
        void add_OnPush(_IBTOPPApiEvents_OnPushEventHandler value);

        [DispId(2)]
        void remove_OnPush(_IBTOPPApiEvents_OnPushEventHandler value);

        [DispId(3)]
        void add_OnExchange(_IBTOPPApiEvents_OnExchangeEventHandler value);

        [DispId(3)]
        void remove_OnExchange(_IBTOPPApiEvents_OnExchangeEventHandler value);

        [DispId(4)]
        void add_OnProgress(_IBTOPPApiEvents_OnProgressEventHandler value);

        [DispId(4)]
        void remove_OnProgress(_IBTOPPApiEvents_OnProgressEventHandler value);

        [DispId(5)]
        void add_OnAbort(_IBTOPPApiEvents_OnAbortEventHandler value);

        [DispId(5)]
        void remove_OnAbort(_IBTOPPApiEvents_OnAbortEventHandler value);

        [DispId(6)]
        void add_OnOpen(_IBTOPPApiEvents_OnOpenEventHandler value);

        [DispId(6)]
        void remove_OnOpen(_IBTOPPApiEvents_OnOpenEventHandler value);

        [DispId(7)]
        void add_OnClose(_IBTOPPApiEvents_OnCloseEventHandler value);

        [DispId(7)]
        void remove_OnClose(_IBTOPPApiEvents_OnCloseEventHandler value);

        /// <summary>
        /// OnPushEx has its own DispId 8 and its own handler type, separate from OnPush at 2, so a
        /// handler added to one is not called for the other.
        /// </summary>
        [DispId(8)]
        void add_OnPushEx(_IBTOPPApiEvents_OnPushExEventHandler value);

        [DispId(8)]
        void remove_OnPushEx(_IBTOPPApiEvents_OnPushExEventHandler value);

        [DispId(9)]
        void add_OnSlideShowModeChanged(_IBTOPPApiEvents_OnSlideShowModeChangedEventHandler value);

        [DispId(9)]
        void remove_OnSlideShowModeChanged(_IBTOPPApiEvents_OnSlideShowModeChangedEventHandler value);
    }
}
