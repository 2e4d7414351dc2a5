using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBTMAPApiEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBTMAPApiEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBTMAPApiEvents), typeof(_IBTMAPApiEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTMAPApiEvents_Event
    {
        event _IBTMAPApiEvents_StateChangeEventHandler StateChange;

        event _IBTMAPApiEvents_MessageStatusNotifyEventHandler MessageStatusNotify;

        event _IBTMAPApiEvents_ReadMessageCompleteEventHandler ReadMessageComplete;
    }
}
