namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBTMApiEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBTMApiEvents_ConfigurationResetEventHandler();

    public delegate void _IBTMApiEvents_DeviceResetEventHandler(int lpData);

    public delegate void _IBTMApiEvents_DeviceStatusEventHandler(int dwSvcEventType, int dwResultCode);
}
