/*
 * Receives FTP event callbacks from a COM source through the _IBTFTPApiEvents interface and
 * forwards each one to a matching .NET delegate field. The COM side calls the interface methods
 * directly. Each method checks its own delegate field and, when it is set, passes the arguments
 * through unchanged; otherwise the call returns without doing anything. The public fields are the
 * shared state: whoever creates the helper sets the delegates it wants and records the connection
 * cookie.
 */
namespace BTSTACKSERVERLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FHidden keeps the class out of type-library browsing, and ClassInterfaceType.None means COM
    /// reaches it only through the event interface it implements, not through a generated class
    /// interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IBTFTPApiEvents_SinkHelper : _IBTFTPApiEvents
    {
        /// <summary>
        /// Holds the cookie returned when the sink is connected; IConnectionPoint.Unadvise needs
        /// this value to disconnect the same sink later. It stays zero until it is set.
        /// </summary>
        [ComVisible(true)]
        public int m_dwCookie = 0;
        /// <summary>
        /// Delegate fields start null, and any callback whose field is still null is dropped
        /// without error.
        /// </summary>
        [ComVisible(true)]
        public _IBTFTPApiEvents_OnAbortEventHandler m_OnAbortDelegate = null;
        [ComVisible(true)]
        public _IBTFTPApiEvents_OnChangeFolderEventHandler m_OnChangeFolderDelegate = null;
        [ComVisible(true)]
        public _IBTFTPApiEvents_OnCloseEventHandler m_OnCloseDelegate = null;
        [ComVisible(true)]
        public _IBTFTPApiEvents_OnCreateEventHandler m_OnCreateDelegate = null;
        [ComVisible(true)]
        public _IBTFTPApiEvents_OnDeleteEventHandler m_OnDeleteDelegate = null;
        [ComVisible(true)]
        public _IBTFTPApiEvents_OnFolderListingEventHandler m_OnFolderListingDelegate = null;
        [ComVisible(true)]
        public _IBTFTPApiEvents_OnGetEventHandler m_OnGetDelegate = null;
        [ComVisible(true)]
        public _IBTFTPApiEvents_OnOpenEventHandler m_OnOpenDelegate = null;
        [ComVisible(true)]
        public _IBTFTPApiEvents_OnProgressEventHandler m_OnProgressDelegate = null;
        [ComVisible(true)]
        public _IBTFTPApiEvents_OnPutEventHandler m_OnPutDelegate = null;

        /// <summary>
        /// Internal, so only code in this assembly can create sinks.
        /// </summary>
        internal _IBTFTPApiEvents_SinkHelper()
        {
        }

        [ComVisible(true)]
        public void OnAbort(int theOpID, int FTPee)
        {
            // The null check is what makes unused callbacks harmless; without it, an event with no
            // subscriber would throw a NullReferenceException from inside the COM callback.
            if (this.m_OnAbortDelegate != null)
            {
                this.m_OnAbortDelegate(theOpID, FTPee);
            }
        }

        [ComVisible(true)]
        public void OnChangeFolder(int theOpID, int FTPee, [MarshalAs(UnmanagedType.BStr)] string fullyQual, int FolderCount)
        {
            if (this.m_OnChangeFolderDelegate != null)
            {
                this.m_OnChangeFolderDelegate(theOpID, FTPee, fullyQual, FolderCount);
            }
        }

        [ComVisible(true)]
        public void OnClose(int theOpID, int FTPee)
        {
            if (this.m_OnCloseDelegate != null)
            {
                this.m_OnCloseDelegate(theOpID, FTPee);
            }
        }

        [ComVisible(true)]
        public void OnCreate(int theOpID, [MarshalAs(UnmanagedType.BStr)] string fullyQual, int FolderCount)
        {
            if (this.m_OnCreateDelegate != null)
            {
                this.m_OnCreateDelegate(theOpID, fullyQual, FolderCount);
            }
        }

        [ComVisible(true)]
        public void OnDelete(int theOpID, [MarshalAs(UnmanagedType.BStr)] string fullyQual, int FolderCount)
        {
            if (this.m_OnDeleteDelegate != null)
            {
                this.m_OnDeleteDelegate(theOpID, fullyQual, FolderCount);
            }
        }

        /// <summary>
        /// UnmanagedType.Struct marshals the listing argument as a VARIANT, so the delegate
        /// receives it as a plain object whose contents depend on the COM source.
        /// </summary>
        [ComVisible(true)]
        public void OnFolderListing(int theOpID, [MarshalAs(UnmanagedType.Struct)] object ftpdir, int ObjCount, int FTPObj)
        {
            if (this.m_OnFolderListingDelegate != null)
            {
                this.m_OnFolderListingDelegate(theOpID, ftpdir, ObjCount, FTPObj);
            }
        }

        [ComVisible(true)]
        public void OnGet(int theOpID, [MarshalAs(UnmanagedType.BStr)] string fileName, int FileSize)
        {
            if (this.m_OnGetDelegate != null)
            {
                this.m_OnGetDelegate(theOpID, fileName, FileSize);
            }
        }

        [ComVisible(true)]
        public void OnOpen(int theOpID, int FTPee)
        {
            if (this.m_OnOpenDelegate != null)
            {
                this.m_OnOpenDelegate(theOpID, FTPee);
            }
        }

        /// <summary>
        /// TrfType arrives as a 16-bit short, and all values, including the byte counts, are passed
        /// on as received with no checking or conversion.
        /// </summary>
        [ComVisible(true)]
        public void OnProgress(int theOpID, short TrfType, [MarshalAs(UnmanagedType.BStr)] string fileName, int NumBytes, int FileSize, int FTPObj)
        {
            if (this.m_OnProgressDelegate != null)
            {
                this.m_OnProgressDelegate(theOpID, TrfType, fileName, NumBytes, FileSize, FTPObj);
            }
        }

        [ComVisible(true)]
        public void OnPut(int theOpID, [MarshalAs(UnmanagedType.BStr)] string fileName, int FileSize)
        {
            if (this.m_OnPutDelegate != null)
            {
                this.m_OnPutDelegate(theOpID, fileName, FileSize);
            }
        }
    }
}
