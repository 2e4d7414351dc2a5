/*
 * Receives object push callbacks from the server and hands each one to a managed handler. The
 * server calls the nine interface methods. Each method reads the delegate field of the same name
 * and, if it is set, invokes it at once with the arguments unchanged. The delegate fields and the
 * cookie are public, so the code that creates a sink fills them in. A sink whose fields are still
 * null drops every call.
 */
namespace BTSTACKSERVERLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM callback object for object push events. One instance is advised per subscription, and
    /// each callback forwards only to the delegate stored on this instance.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IBTOPPApiEvents_SinkHelper : _IBTOPPApiEvents
    {
        /// <summary>
        /// Starts at 0, and nothing in this class reads or changes it, so any other value it holds
        /// was written from outside.
        /// </summary>
        [ComVisible(true)]
        public int m_dwCookie = 0;
        /// <summary>
        /// Each delegate field starts null and is read only by the callback method of the matching
        /// name.
        /// </summary>
        [ComVisible(true)]
        public _IBTOPPApiEvents_OnPullEventHandler m_OnPullDelegate = null;
        [ComVisible(true)]
        public _IBTOPPApiEvents_OnPushEventHandler m_OnPushDelegate = null;
        [ComVisible(true)]
        public _IBTOPPApiEvents_OnExchangeEventHandler m_OnExchangeDelegate = null;
        [ComVisible(true)]
        public _IBTOPPApiEvents_OnProgressEventHandler m_OnProgressDelegate = null;
        [ComVisible(true)]
        public _IBTOPPApiEvents_OnAbortEventHandler m_OnAbortDelegate = null;
        [ComVisible(true)]
        public _IBTOPPApiEvents_OnOpenEventHandler m_OnOpenDelegate = null;
        [ComVisible(true)]
        public _IBTOPPApiEvents_OnCloseEventHandler m_OnCloseDelegate = null;
        [ComVisible(true)]
        public _IBTOPPApiEvents_OnPushExEventHandler m_OnPushExDelegate = null;
        [ComVisible(true)]
        public _IBTOPPApiEvents_OnSlideShowModeChangedEventHandler m_OnSlideShowModeChangedDelegate = null;

        /// <summary>
        /// Internal, so only code in this assembly can create a sink; a new sink has cookie 0 and
        /// all nine delegates null.
        /// </summary>
        internal _IBTOPPApiEvents_SinkHelper()
        {
        }

        [ComVisible(true)]
        public void OnPull(int theOpID, [MarshalAs(UnmanagedType.BStr)] string fileName, int FileSize)
        {
            // A null delegate makes the callback a no-op: if only m_OnPushDelegate is set, an
            // OnPull from the server returns without effect.
            if (this.m_OnPullDelegate != null)
            {
                this.m_OnPullDelegate(theOpID, fileName, FileSize);
            }
        }

        [ComVisible(true)]
        public void OnPush(int theOpID, [MarshalAs(UnmanagedType.BStr)] string fileName, int FileSize)
        {
            if (this.m_OnPushDelegate != null)
            {
                this.m_OnPushDelegate(theOpID, fileName, FileSize);
            }
        }

        [ComVisible(true)]
        public void OnExchange(int theOpID, [MarshalAs(UnmanagedType.BStr)] string fileName, int FileSize)
        {
            if (this.m_OnExchangeDelegate != null)
            {
                this.m_OnExchangeDelegate(theOpID, fileName, FileSize);
            }
        }

        /// <summary>
        /// Values pass through untouched: with NumBytes 512 and FileSize 2048 the handler gets 512
        /// and 2048, so any percentage must be worked out there.
        /// </summary>
        [ComVisible(true)]
        public void OnProgress(int theOpID, short TrfType, [MarshalAs(UnmanagedType.BStr)] string fileName, int NumBytes, int FileSize)
        {
            if (this.m_OnProgressDelegate != null)
            {
                this.m_OnProgressDelegate(theOpID, TrfType, fileName, NumBytes, FileSize);
            }
        }

        [ComVisible(true)]
        public void OnAbort(int theOpID)
        {
            if (this.m_OnAbortDelegate != null)
            {
                this.m_OnAbortDelegate(theOpID);
            }
        }

        [ComVisible(true)]
        public void OnOpen(int theOpID)
        {
            if (this.m_OnOpenDelegate != null)
            {
                this.m_OnOpenDelegate(theOpID);
            }
        }

        [ComVisible(true)]
        public void OnClose(int theOpID)
        {
            if (this.m_OnCloseDelegate != null)
            {
                this.m_OnCloseDelegate(theOpID);
            }
        }

        [ComVisible(true)]
        public void OnPushEx(int theOpID, [MarshalAs(UnmanagedType.BStr)] string fileName, int FileSize)
        {
            if (this.m_OnPushExDelegate != null)
            {
                this.m_OnPushExDelegate(theOpID, fileName, FileSize);
            }
        }

        [ComVisible(true)]
        public void OnSlideShowModeChanged(int theOpID, int mode)
        {
            if (this.m_OnSlideShowModeChangedDelegate != null)
            {
                this.m_OnSlideShowModeChangedDelegate(theOpID, mode);
            }
        }
    }
}
