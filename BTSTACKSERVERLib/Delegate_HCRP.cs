namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBTHCRPApiEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBTHCRPApiEvents_StateChangeEventHandler(object device, object name, object address, object service, uint state);
}
