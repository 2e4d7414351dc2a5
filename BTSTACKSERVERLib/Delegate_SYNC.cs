namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBTSYNCApiEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBTSYNCApiEvents_OnSynchronizeEventHandler(System.Object data, System.Int32 status);

    public delegate void _IBTSYNCApiEvents_OnProgressEventHandler(System.Object data, System.Int32 current, System.Int32 total, System.Int32 step, System.Int32 stage);

    public delegate void _IBTSYNCApiEvents_OnAbortEventHandler(System.Int32 reason);

    public delegate void _IBTSYNCApiEvents_OnObjectEventHandler(System.Object data, System.Int32 objectType, System.Int32 index, System.String name);
}
