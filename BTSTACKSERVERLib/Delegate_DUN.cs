namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBTDUNApiEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBTDUNApiEvents_StateChangeEventHandler(object Event, object StateMask, object BatteryLevel, object SignalStrength, short RoamStatus, uint dwBearerTechnology);
}
