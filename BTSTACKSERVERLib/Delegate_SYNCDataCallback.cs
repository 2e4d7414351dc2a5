namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBTSYNCDataCallbackEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBTSYNCDataCallbackEvents_OnDataRequestEventHandler(int srcType, object pdata, string dataSize, int OpID);
}
