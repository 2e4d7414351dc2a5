namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBTHidApiEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBTHidApiEvents_StateChangedEventHandler(object device, int state, int result);
}
