namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBTSPPApiEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBTSPPApiEvents_StateChangeEventHandler(object InEvent, object InValue1, object InValue2, object InValue3, short WildCard, int dwCallbackToken);
}
