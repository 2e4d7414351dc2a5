namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBTHAGApiEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBTHAGApiEvents_StateChangeEventHandler(object pHandsFreeProxyAddr, object devclass, object StateMask, int RoamStatus, int ServiceList);

    public delegate void _IBTHAGApiEvents_ConnectRequestEventHandler(object pHandsFreeProxyAddr, object devclass, object addr);

    public delegate void _IBTHAGApiEvents_VRStateChangeEventHandler(object pHandsFreeProxyAddr, int VRState, object handle);

    public delegate void _IBTHAGApiEvents_AVStreamingChangeEventHandler(int newState);
}
