namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for the file transfer event interface, one per event; each is held by its own sink
    /// helper and registered with its own COM advise.
    /// </summary>
    public delegate void _IBTFTPApiEvents_OnOpenEventHandler(int theOpID, int FTPee);

    public delegate void _IBTFTPApiEvents_OnCloseEventHandler(int theOpID, int FTPee);

    /// <summary>
    /// Put and Get carry the file name and size; Delete and Create the fully qualified name and a
    /// folder count; Open, Close and Abort only the operation id and the FTP peer.
    /// </summary>
    public delegate void _IBTFTPApiEvents_OnPutEventHandler(int theOpID, string fileName, int FileSize);

    public delegate void _IBTFTPApiEvents_OnGetEventHandler(int theOpID, string fileName, int FileSize);

    public delegate void _IBTFTPApiEvents_OnDeleteEventHandler(int theOpID, string fullyQual, int FolderCount);

    public delegate void _IBTFTPApiEvents_OnAbortEventHandler(int theOpID, int FTPee);

    /// <summary>
    /// Progress carries the transfer type, the bytes done so far and the file size, as the sink
    /// helper passes them.
    /// </summary>
    public delegate void _IBTFTPApiEvents_OnProgressEventHandler(int theOpID, short TrfType, string fileName, int NumBytes, int FileSize, int FTPObj);

    public delegate void _IBTFTPApiEvents_OnFolderListingEventHandler(int theOpID, object ftpdir, int ObjCount, int FTPObj);

    public delegate void _IBTFTPApiEvents_OnChangeFolderEventHandler(int theOpID, int FTPee, string fullyQual, int FolderCount);

    public delegate void _IBTFTPApiEvents_OnCreateEventHandler(int theOpID, string fullyQual, int FolderCount);
}
