namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBTGNWApiEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBTGNWApiEvents_StateChangeEventHandler(object Service, object EventID, object Value1, object Value2, uint dwCallbackToken);
}
