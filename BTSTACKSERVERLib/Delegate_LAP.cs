namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBTLAPApiEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBTLAPApiEvents_StateChangeEventHandler(System.Object address, System.Object name, System.Object deviceClass, System.Object serviceName, System.Int16 port, System.UInt32 state);
}
