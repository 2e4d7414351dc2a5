/*
 * Connects managed handlers for the ten FTP events to the FTP server's COM connection point. Every
 * add method locks the provider, looks the connection point up on first use, advises a fresh
 * _IBTFTPApiEvents_SinkHelper, records its cookie, sets the one delegate field for its event and
 * appends the helper to a shared list. Every remove method scans that list for the first helper
 * whose field for its event equals the handler and unadvises it. On removing the last helper it
 * releases the connection point and clears both fields, so the next add starts over.
 */
using System;
using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    internal sealed partial class _IBTFTPApiEvents_EventProvider : _IBTFTPApiEvents_Event, IDisposable
    {
        /// <summary>
        /// Source of the connection point, set only by the constructor and reused by every later
        /// Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per successful add, across all ten events; null until the first add and
        /// again after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null doubles as the not-yet-connected flag that makes an add call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs under the lock from an add method when no connection point is held. It looks the
        /// point up and starts a new empty helper list, replacing the null left by construction or
        /// by the last remove.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // Fixed IID of the event interface whose connection point is requested.
            Guid tmp = new Guid(new byte[] { 205, 240, 72, 178, 4, 236, 183, 66, 187, 95, 154, 72, 118, 30, 166, 79 });
            // If the container does not offer this IID the call throws, m_ConnectionPoint stays
            // null, and the exception leaves through the calling add's finally block, which
            // releases the lock before any helper is created.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Subscribes an OnOpen handler, which receives an operation id and the FTP peer. Each call
        /// gets its own sink helper and its own Advise cookie, so the server holds one sink per
        /// handler rather than one shared sink for all of them.
        /// </summary>
        [ComVisible(true)]
        public void add_OnOpen(_IBTFTPApiEvents_OnOpenEventHandler handler)
        {
            try
            {
                // Locks on the provider itself, so adds and removes for all ten events take turns
                // on the shared list and connection point.
                System.Threading.Monitor.Enter(this);
                // The connection point is null both before the first add and after the last
                // remove; either way Init looks it up again.
                if (m_ConnectionPoint == null)
                    Init();
                _IBTFTPApiEvents_SinkHelper helper = new _IBTFTPApiEvents_SinkHelper();
                int cookie = 0;
                // Advise hands the helper to the server as a sink; if it throws, the helper is
                // never added to the list, so no later remove can find it.
                m_ConnectionPoint.Advise(helper, out cookie);
                // Unadvise accepts only this cookie, so it is stored on the helper that stays in
                // the list.
                helper.m_dwCookie = cookie;
                // Only the OnOpen field is assigned on this helper; remove_OnOpen matches helpers
                // on this field alone.
                helper.m_OnOpenDelegate = handler;
                // The list is the only place the provider keeps the helper and its cookie.
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Unsubscribes one OnOpen handler by scanning the shared helper list for the first helper
        /// whose OnOpen delegate equals it. A handler that was never added, or a call after every
        /// helper is gone, leaves everything unchanged.
        /// </summary>
        [ComVisible(true)]
        public void remove_OnOpen(_IBTFTPApiEvents_OnOpenEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                // Null when nothing has been added since construction or since the last helper was
                // removed.
                if (m_aEventSinkHelpers != null)
                {
                    // Read before any removal, so count is the list size including the helper
                    // about to go.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IBTFTPApiEvents_SinkHelper helper = (_IBTFTPApiEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Delegate Equals compares target and method, so a newly built
                            // delegate for the same method on the same object matches the one that
                            // was added.
                            if (helper.m_OnOpenDelegate != null && helper.m_OnOpenDelegate.Equals(handler))
                            {
                                // The helper leaves the list before its connection is cut; the
                                // local variable still holds it, so its cookie is available for
                                // Unadvise.
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: with helpers for OnOpen and OnPut, count is 2 and the
                                // connection point stays; removing the OnPut one afterwards sees
                                // count 1 and releases it.
                                if (count <= 1)
                                {
                                    // Drops the wrapper's reference to the COM connection point
                                    // now instead of waiting for garbage collection.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    // With both fields null, the next add runs Init and the next
                                    // remove stops at the null-list check.
                                    m_aEventSinkHelpers = null;
                                }
                                // Stops at the first match, so a handler added twice has two
                                // helpers and needs two removes.
                                break;
                            }
                            ++index;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnClose handler, which gets the operation id and FTP peer, through the
        /// same lock, lazy Init, Advise and record sequence as the other add methods.
        /// </summary>
        [ComVisible(true)]
        public void add_OnClose(_IBTFTPApiEvents_OnCloseEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();
                _IBTFTPApiEvents_SinkHelper helper = new _IBTFTPApiEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Sets the OnClose field, the one remove_OnClose compares against.
                helper.m_OnCloseDelegate = handler;
                // Appended at the end, so the front-to-back scan in remove_OnClose meets handlers
                // in the order they were added.
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Unsubscribes the earliest-added helper whose OnClose delegate equals the handler and
        /// unadvises its cookie.
        /// </summary>
        [ComVisible(true)]
        public void remove_OnClose(_IBTFTPApiEvents_OnCloseEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    // An empty but non-null list occurs when Init ran but the Advise after it
                    // threw; the loop is then skipped.
                    if (0 < count)
                    {
                        do
                        {
                            _IBTFTPApiEvents_SinkHelper helper = (_IBTFTPApiEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Helpers created by the other add methods are matched only through
                            // this field, which those methods do not set.
                            if (helper.m_OnCloseDelegate != null && helper.m_OnCloseDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: OnClose handlers A, B and C were added; removing B
                                // finds it at index 1, count 3 keeps the connection point, and A
                                // and C stay advised.
                                if (count <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            ++index;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnPut handler, which gets the operation id, file name and file size. The
        /// connection point is shared with every other FTP event; only the helper and its cookie
        /// belong to this handler.
        /// </summary>
        [ComVisible(true)]
        public void add_OnPut(_IBTFTPApiEvents_OnPutEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                // Init also replaces the helper list; the list and the connection point are set
                // and cleared together, so no advised helper is dropped here.
                if (m_ConnectionPoint == null)
                    Init();
                _IBTFTPApiEvents_SinkHelper helper = new _IBTFTPApiEvents_SinkHelper();
                int cookie = 0;
                // The cookie starts at 0 and is overwritten by Advise.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the OnPut field is filled, which is what remove_OnPut later compares.
                helper.m_OnPutDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Unsubscribes the first helper whose OnPut delegate equals the handler, and releases the
        /// connection point if that helper was the last one in the list.
        /// </summary>
        [ComVisible(true)]
        public void remove_OnPut(_IBTFTPApiEvents_OnPutEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IBTFTPApiEvents_SinkHelper helper = (_IBTFTPApiEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Example: list [OnOpen helper, OnPut helper], count 2; index 0 fails
                            // this check, index 1 matches and is removed and unadvised, and since
                            // 2 > 1 the connection point stays for the OnOpen handler.
                            if (helper.m_OnPutDelegate != null && helper.m_OnPutDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // Reached only when the helper just removed was the list's
                                    // sole entry.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            ++index;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnGet handler, which gets the operation id, file name and file size.
        /// Adding the same delegate twice advises two helpers with two cookies, so the server then
        /// holds two sinks carrying it.
        /// </summary>
        [ComVisible(true)]
        public void add_OnGet(_IBTFTPApiEvents_OnGetEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();
                _IBTFTPApiEvents_SinkHelper helper = new _IBTFTPApiEvents_SinkHelper();
                int cookie = 0;
                // Each Advise returns a new cookie, so duplicate handlers stay distinguishable at
                // removal.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the OnGet field is set on this helper.
                helper.m_OnGetDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Unsubscribes one OnGet handler. After the same handler was added twice, one call removes
        /// only the first helper, and the second stays advised until another call.
        /// </summary>
        [ComVisible(true)]
        public void remove_OnGet(_IBTFTPApiEvents_OnGetEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    // The snapshot is not updated after RemoveAt, which is why the loop breaks
                    // right after a removal.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IBTFTPApiEvents_SinkHelper helper = (_IBTFTPApiEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Matches on the OnGet field only; helpers advised for other events
                            // are passed over.
                            if (helper.m_OnGetDelegate != null && helper.m_OnGetDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            ++index;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnDelete handler, which receives the operation id, a fully qualified name
        /// and a folder count.
        /// </summary>
        [ComVisible(true)]
        public void add_OnDelete(_IBTFTPApiEvents_OnDeleteEventHandler handler)
        {
            try
            {
                // The whole sequence runs under the lock, so no remove can null the connection
                // point between Init and Advise.
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();
                _IBTFTPApiEvents_SinkHelper helper = new _IBTFTPApiEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is attached before the helper enters the list, so every listed helper
                // carries its own cookie.
                helper.m_dwCookie = cookie;
                helper.m_OnDeleteDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Unsubscribes the first matching OnDelete handler. A handler that was never added walks
        /// the whole list without a match and returns with nothing changed.
        /// </summary>
        [ComVisible(true)]
        public void remove_OnDelete(_IBTFTPApiEvents_OnDeleteEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    // With count 0 the do-while body would read index 0 of an empty list, so this
                    // guard comes first.
                    if (0 < count)
                    {
                        do
                        {
                            _IBTFTPApiEvents_SinkHelper helper = (_IBTFTPApiEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if (helper.m_OnDeleteDelegate != null && helper.m_OnDeleteDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise gets the cookie recorded when this very helper was
                                // advised.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            ++index;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnAbort handler, which receives the operation id and the FTP peer, by
        /// advising a new helper on the shared connection point.
        /// </summary>
        [ComVisible(true)]
        public void add_OnAbort(_IBTFTPApiEvents_OnAbortEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();
                _IBTFTPApiEvents_SinkHelper helper = new _IBTFTPApiEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                // Kept on the helper so remove_OnAbort can unadvise exactly this connection.
                helper.m_dwCookie = cookie;
                // Only the OnAbort field is assigned here.
                helper.m_OnAbortDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Unsubscribes the first helper whose OnAbort delegate equals the handler.
        /// </summary>
        [ComVisible(true)]
        public void remove_OnAbort(_IBTFTPApiEvents_OnAbortEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    // index runs from 0 to count - 1; the loop never walks the shortened list
                    // because it breaks right after RemoveAt.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IBTFTPApiEvents_SinkHelper helper = (_IBTFTPApiEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if (helper.m_OnAbortDelegate != null && helper.m_OnAbortDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: a lone OnAbort helper gives count 1, so after its
                                // removal the connection point is released and the list dropped.
                                if (count <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            ++index;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnProgress handler, which gets transfer type, file name, bytes done, file
        /// size and an FTP object value, as its delegate type defines.
        /// </summary>
        [ComVisible(true)]
        public void add_OnProgress(_IBTFTPApiEvents_OnProgressEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                // The first subscription to any of the ten events triggers the lookup; later ones
                // reuse the point.
                if (m_ConnectionPoint == null)
                    Init();
                _IBTFTPApiEvents_SinkHelper helper = new _IBTFTPApiEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the OnProgress field is set, the one remove_OnProgress compares.
                helper.m_OnProgressDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Unsubscribes the first helper whose OnProgress delegate equals the handler, unadvising
        /// it and releasing the connection point when the list empties.
        /// </summary>
        [ComVisible(true)]
        public void remove_OnProgress(_IBTFTPApiEvents_OnProgressEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IBTFTPApiEvents_SinkHelper helper = (_IBTFTPApiEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if (helper.m_OnProgressDelegate != null && helper.m_OnProgressDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Release happens only on the removal that empties the list,
                                // whichever event that last helper served.
                                if (count <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            ++index;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnFolderListing handler, which receives the operation id, a listing
        /// object, an object count and an FTP object value.
        /// </summary>
        [ComVisible(true)]
        public void add_OnFolderListing(_IBTFTPApiEvents_OnFolderListingEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();
                _IBTFTPApiEvents_SinkHelper helper = new _IBTFTPApiEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the OnFolderListing field is assigned on this helper.
                helper.m_OnFolderListingDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Unsubscribes the first helper whose OnFolderListing delegate equals the handler.
        /// </summary>
        [ComVisible(true)]
        public void remove_OnFolderListing(_IBTFTPApiEvents_OnFolderListingEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IBTFTPApiEvents_SinkHelper helper = (_IBTFTPApiEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // The null test comes first, so helpers from the other add methods
                            // fail here without calling Equals.
                            if (helper.m_OnFolderListingDelegate != null && helper.m_OnFolderListingDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count is the list size before this removal; only a size of 1
                                // makes the list now empty.
                                if (count <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            ++index;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnChangeFolder handler, which gets the operation id, FTP peer, fully
        /// qualified name and folder count.
        /// </summary>
        [ComVisible(true)]
        public void add_OnChangeFolder(_IBTFTPApiEvents_OnChangeFolderEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();
                _IBTFTPApiEvents_SinkHelper helper = new _IBTFTPApiEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the OnChangeFolder field is set; remove_OnChangeFolder matches on it.
                helper.m_OnChangeFolderDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Unsubscribes the first helper whose OnChangeFolder delegate equals the handler; the scan
        /// runs front to back, so the earliest-added duplicate goes first.
        /// </summary>
        [ComVisible(true)]
        public void remove_OnChangeFolder(_IBTFTPApiEvents_OnChangeFolderEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IBTFTPApiEvents_SinkHelper helper = (_IBTFTPApiEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if (helper.m_OnChangeFolderDelegate != null && helper.m_OnChangeFolderDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // The cookie from the matching helper's Advise ends just that
                                // helper's connection, not the others.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            ++index;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnCreate handler, which receives the operation id, a fully qualified name
        /// and a folder count.
        /// </summary>
        [ComVisible(true)]
        public void add_OnCreate(_IBTFTPApiEvents_OnCreateEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();
                _IBTFTPApiEvents_SinkHelper helper = new _IBTFTPApiEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the OnCreate field is assigned on this helper.
                helper.m_OnCreateDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Unsubscribes the first helper whose OnCreate delegate equals the handler, and clears the
        /// connection point and list when that helper was the last.
        /// </summary>
        [ComVisible(true)]
        public void remove_OnCreate(_IBTFTPApiEvents_OnCreateEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IBTFTPApiEvents_SinkHelper helper = (_IBTFTPApiEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if (helper.m_OnCreateDelegate != null && helper.m_OnCreateDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // After this, both fields are null, exactly as right after
                                    // construction.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            ++index;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Stores the container only; no connection point is requested until the first add, and a
        /// container that is not an IConnectionPointContainer fails at this cast.
        /// </summary>
        public _IBTFTPApiEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        [ComVisible(true)]
        public void Dispose()
        {
            this.Finalize();
            // Keeps the garbage collector from calling this object's finalizer later.
            GC.SuppressFinalize(this);
        }
    }
}
