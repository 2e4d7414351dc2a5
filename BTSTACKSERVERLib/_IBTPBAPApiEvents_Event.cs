using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTPBAPApiEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTPBAPApiEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTPBAPApiEvents), typeof(_IBTPBAPApiEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTPBAPApiEvents_Event
    {
        [DispId(1)]
        void add_StateChange(_IBTPBAPApiEvents_StateChangeEventHandler value);

        [DispId(1)]
        void remove_StateChange(_IBTPBAPApiEvents_StateChangeEventHandler value);

        [DispId(2)]
        void add_PBAPReadPhonebookComplete(_IBTPBAPApiEvents_PBAPReadPhonebookCompleteEventHandler value);

        [DispId(2)]
        void remove_PBAPReadPhonebookComplete(_IBTPBAPApiEvents_PBAPReadPhonebookCompleteEventHandler value);

        [DispId(3)]
        void add_PhonebookStatusChange(_IBTPBAPApiEvents_PhonebookStatusChangeEventHandler value);

        [DispId(3)]
        void remove_PhonebookStatusChange(_IBTPBAPApiEvents_PhonebookStatusChangeEventHandler value);
    }
}
