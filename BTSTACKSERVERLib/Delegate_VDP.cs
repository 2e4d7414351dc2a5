namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBTVDPApiEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBTVDPApiEvents_OnVdpStatusChangeEventHandler(System.Int32 status, System.Object data);
}
