/*
 * Declares one delegate type per object-push event, each starting with the operation ID so a
 * handler can tie pull, push, progress, abort, open and close calls to one transfer.
 */
namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBTOPPApiEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBTOPPApiEvents_OnPullEventHandler(int theOpID, string fileName, int FileSize);

    /// <summary>
    /// Pull, push, exchange and PushEx share one shape, so a single method with that signature can
    /// be attached to all four.
    /// </summary>
    public delegate void _IBTOPPApiEvents_OnPushEventHandler(int theOpID, string fileName, int FileSize);

    public delegate void _IBTOPPApiEvents_OnExchangeEventHandler(int theOpID, string fileName, int FileSize);

    public delegate void _IBTOPPApiEvents_OnProgressEventHandler(int theOpID, short TrfType, string fileName, int NumBytes, int FileSize);

    public delegate void _IBTOPPApiEvents_OnAbortEventHandler(int theOpID);

    public delegate void _IBTOPPApiEvents_OnOpenEventHandler(int theOpID);

    public delegate void _IBTOPPApiEvents_OnCloseEventHandler(int theOpID);

    public delegate void _IBTOPPApiEvents_OnPushExEventHandler(int theOpID, string fileName, int FileSize);

    public delegate void _IBTOPPApiEvents_OnSlideShowModeChangedEventHandler(int theOpID, int mode);
}
