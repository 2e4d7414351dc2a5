using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTSYNCApiEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTSYNCApiEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTSYNCApiEvents), typeof(_IBTSYNCApiEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTSYNCApiEvents_Event
    {
        [DispId(1)]
        void add_OnSynchronize(_IBTSYNCApiEvents_OnSynchronizeEventHandler value);

        [DispId(1)]
        void remove_OnSynchronize(_IBTSYNCApiEvents_OnSynchronizeEventHandler value);

        [DispId(2)]
        void add_OnProgress(_IBTSYNCApiEvents_OnProgressEventHandler value);

        [DispId(2)]
        void remove_OnProgress(_IBTSYNCApiEvents_OnProgressEventHandler value);

        [DispId(3)]
        void add_OnAbort(_IBTSYNCApiEvents_OnAbortEventHandler value);

        [DispId(3)]
        void remove_OnAbort(_IBTSYNCApiEvents_OnAbortEventHandler value);

        [DispId(4)]
        void add_OnObject(_IBTSYNCApiEvents_OnObjectEventHandler value);

        [DispId(4)]
        void remove_OnObject(_IBTSYNCApiEvents_OnObjectEventHandler value);
    }
}
