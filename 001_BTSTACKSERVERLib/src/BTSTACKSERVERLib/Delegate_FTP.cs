namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for the file transfer event interface, one per event; each is held by its own sink
    /// helper and registered with its own COM advise.
    /// </summary>
    public delegate void _IBTFTPApiEvents_OnOpenEventHandler();

    public delegate void _IBTFTPApiEvents_OnCloseEventHandler();

    /// <summary>
    /// Put, Get and FolderListing share one signature with a size; Delete, Abort, ChangeFolder and
    /// Create carry a timeout instead.
    /// </summary>
    public delegate void _IBTFTPApiEvents_OnPutEventHandler(string DeviceAddr, string Filename, int GUID, uint Size);

    public delegate void _IBTFTPApiEvents_OnGetEventHandler(string DeviceAddr, string Filename, int GUID, uint Size);

    public delegate void _IBTFTPApiEvents_OnDeleteEventHandler(string DeviceAddr, string Filename, int GUID, int TimeOut);

    public delegate void _IBTFTPApiEvents_OnAbortEventHandler(string DeviceAddr, string Filename, int GUID, int TimeOut);

    /// <summary>
    /// Progress carries the total size and the bytes done so far, both unsigned, plus an untyped
    /// SetByThisApi value.
    /// </summary>
    public delegate void _IBTFTPApiEvents_OnProgressEventHandler(string DeviceAddr, string Filename, int GUID, uint Size, uint BytesComplete, object SetByThisApi, bool FolderChange);

    public delegate void _IBTFTPApiEvents_OnFolderListingEventHandler(string DeviceAddr, string Filename, int GUID, uint Size);

    public delegate void _IBTFTPApiEvents_OnChangeFolderEventHandler(string DeviceAddr, string Filename, int GUID, int TimeOut);

    public delegate void _IBTFTPApiEvents_OnCreateEventHandler(string DeviceAddr, string Filename, int GUID, int TimeOut);
}
