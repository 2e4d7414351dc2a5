namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBTMAPApiEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBTMAPApiEvents_StateChangeEventHandler(object device, object name, object address, int state, int reason);

    public delegate void _IBTMAPApiEvents_MessageStatusNotifyEventHandler(int handle, int folder, int status, int type, string message);

    public delegate void _IBTMAPApiEvents_ReadMessageCompleteEventHandler(int handle, int result, string sender, string recipient, string subject, string body, int flags);
}
