namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBTProximityEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBTProximityEvents_OnProximityStatusChangeEventHandler(int svcEventType, long devID);
}
