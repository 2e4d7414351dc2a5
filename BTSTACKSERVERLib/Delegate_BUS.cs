namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBTBUSApiEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBTBUSApiEvents_OnResponseEventHandler(object response, int code);

    public delegate void _IBTBUSApiEvents_OnActiveSyncStateEventHandler(object device, int state);
}
