namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBTHSPApiEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBTHSPApiEvents_StateChangeEventHandler(System.Object address, System.Object name, System.Object deviceClass, System.Int32 state, System.Int32 reason);

    public delegate void _IBTHSPApiEvents_ConnectRequestEventHandler(System.Object address, System.Object name, System.Object deviceClass, System.Int32 handle);

    public delegate void _IBTHSPApiEvents_CallStatusChangeEventHandler(System.Int32 callId, System.Int32 status, System.Int32 direction, System.Int32 mode);

    public delegate void _IBTHSPApiEvents_PhoneStatusChangeEventHandler(System.Int32 indicator, System.Int32 value, System.Int32 extra, System.String text);
}
