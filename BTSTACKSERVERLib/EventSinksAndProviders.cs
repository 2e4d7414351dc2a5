/*
 * Bridges calls from a COM server's outgoing event interfaces to .NET delegates. For each event
 * interface, a sink helper implements the interface and passes every incoming call to the delegate
 * it stores. The matching event provider wraps the source's connection point container. The first
 * handler added looks up the connection point, and each add advises a fresh sink and records its
 * cookie. Each remove unadvises the first sink holding an equal handler; once no sinks remain it
 * releases the connection point, so the next add looks it up again. Each provider locks on itself
 * around add and remove, since both change its shared connection point and sink list.
 */
namespace BTSTACKSERVERLib
{

    /// <summary>
    /// Receives data-request calls from the COM connection point and hands them to one delegate.
    /// ClassInterfaceType.None exposes only the implemented event interface to COM, and FHidden
    /// hides the type from type-library browsers.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public sealed class _IBTSYNCDataCallbackEvents_SinkHelper : _IBTSYNCDataCallbackEvents
    {
        /// <summary>
        /// Handler that the provider's add accessor stores after Advise has returned. Until then it
        /// is null, and calls arriving in that gap are dropped by the null check below.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public _IBTSYNCDataCallbackEvents_OnDataRequestEventHandler m_OnDataRequestDelegate;
        /// <summary>
        /// Cookie that Advise returned for this sink. The provider passes it to Unadvise when the
        /// handler is removed; it stays 0 until the sink is advised.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int m_dwCookie;

        /// <summary>
        /// Entry point that the COM source calls. It passes all four arguments unchanged to the
        /// stored handler and returns without doing anything when no handler is set.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public void OnDataRequest(int srcType, object pdata, string dataSize, int OpID)
        {
            if ((this.m_OnDataRequestDelegate != null))
            {
                this.m_OnDataRequestDelegate(srcType, pdata, dataSize, OpID);
                return;
            }
        }

        /// <summary>
        /// Internal, so only providers in this assembly create helpers. Both fields start empty
        /// because the provider fills them after Advise succeeds.
        /// </summary>
        internal _IBTSYNCDataCallbackEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnDataRequestDelegate = null;
        }
    }

    internal sealed partial class _IBTSYNCDataCallbackEvents_EventProvider : _IBTSYNCDataCallbackEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Source object from the constructor, kept for the provider's whole life so that Init can
        /// look the connection point up again after the last handler has been removed.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add, in the order the handlers were added. It is
        /// null before the first add and again after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means the provider is not connected; the add accessor checks this to decide whether
        /// Init must run first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Asks the container for the connection point whose interface identifier is built from the
        /// byte array, then starts an empty sink list. With the ComTypes declaration, a failing
        /// result from FindConnectionPoint surfaces as an exception. In that case neither field is
        /// set, and the calling add accessor fails with the lock still released by its finally
        /// block.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The 16 bytes go through the Guid(byte[]) constructor; this identifier must name the
            // event interface the source exposes, or the lookup fails.
            System.Guid tmp = new System.Guid(new byte[] { 46, 207, 171, 167, 23, 158, 164, 70, 189, 36, 168, 82, 60, 154, 1, 35 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each subscription gets its own sink and its own connection. A handler added twice is
        /// therefore called twice per event and needs two removes.
        /// </summary>
        public event _IBTSYNCDataCallbackEvents_OnDataRequestEventHandler OnDataRequest
        {
            [System.Runtime.InteropServices.ComVisibleAttribute(true)]
            add
            {
                // Locking on the provider keeps the lazy Init, Advise and list updates of
                // concurrent adds and removes from interleaving; finally releases the lock even
                // when Init or Advise throws.
                System.Threading.Monitor.Enter(this);
                try
                {
                    // True on the very first add, and again on the first add after the last remove
                    // has released the connection point.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    _IBTSYNCDataCallbackEvents_SinkHelper tmp = new _IBTSYNCDataCallbackEvents_SinkHelper();
                    int dwCookie;
                    // Advise runs before the handler is stored, and the new helper is added to the
                    // list only if Advise succeeds; on failure the list is unchanged.
                    this.m_ConnectionPoint.Advise(tmp, out dwCookie);
                    tmp.m_dwCookie = dwCookie;
                    tmp.m_OnDataRequestDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }

            [System.Runtime.InteropServices.ComVisibleAttribute(true)]
            remove
            {
                // Uses the same lock as add, so a remove never sees a half-built list or
                // connection point.
                System.Threading.Monitor.Enter(this);
                try
                {
                    // Null when nothing was ever added or everything has been removed; removing a
                    // handler then does nothing.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        // The count is read once. That is enough because the loop leaves right
                        // after its only RemoveAt, so indices past the removal are never visited.
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if ((0 < count))
                        {
                            do
                            {
                                _IBTSYNCDataCallbackEvents_SinkHelper sinkHelper = ((_IBTSYNCDataCallbackEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                                // Delegate equality compares target and method. The first helper
                                // in add order holding an equal handler is therefore the one
                                // removed: with handlers A, B, A at indices 0 to 2, removing A
                                // drops index 0 and leaves B, A. If no handler matches, nothing
                                // changes.
                                if (((sinkHelper.m_OnDataRequestDelegate != null) && sinkHelper.m_OnDataRequestDelegate.Equals(value)))
                                {
                                    // The helper leaves the list before Unadvise, so it is already
                                    // gone from the list if Unadvise then throws.
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    // The count was taken before RemoveAt. So 1 < count means
                                    // other sinks remain and the connection stays open. When the
                                    // count was 1, the list is now empty and the code below tears
                                    // the connection down.
                                    if ((1 < count))
                                    {
                                        break;
                                    }
                                    // Releases the runtime's reference to the connection point and
                                    // clears both fields, so the next add runs Init again; the
                                    // container reference is kept for that lookup.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                index = (index + 1);
                            }
                            while ((index < count));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Casting to IConnectionPointContainer throws InvalidCastException if the object does not
        /// support it. Nothing is looked up or advised until the first handler is added.
        /// </summary>
        public _IBTSYNCDataCallbackEvents_EventProvider(object pContainer)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pContainer));
        }

        /// <summary>
        /// Calls Finalize directly, then takes the object off the finalizer queue so the garbage
        /// collector does not call it a second time.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for proximity status events. The COM source calls it once per advised connection, and
    /// it relays each call to a single handler.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public sealed class _IBTProximityEvents_SinkHelper : _IBTProximityEvents
    {
        /// <summary>
        /// Set by the provider only after Advise succeeds. A null value makes incoming calls
        /// no-ops.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public _IBTProximityEvents_OnProximityStatusChangeEventHandler m_OnProximityStatusChangeDelegate;
        /// <summary>
        /// Token from Advise; Unadvise needs it to cut exactly this sink's connection.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int m_dwCookie;

        /// <summary>
        /// Passes the event type and the 64-bit device value straight to the handler, and skips the
        /// call when none is stored.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public void OnProximityStatusChange(int svcEventType, long devID)
        {
            if ((this.m_OnProximityStatusChangeDelegate != null))
            {
                this.m_OnProximityStatusChangeDelegate(svcEventType, devID);
                return;
            }
        }

        /// <summary>
        /// Only providers in this assembly construct helpers; they start unadvised with no handler.
        /// </summary>
        internal _IBTProximityEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnProximityStatusChangeDelegate = null;
        }
    }

    internal sealed partial class _IBTProximityEvents_EventProvider : _IBTProximityEvents_Event, System.IDisposable
    {
        /// <summary>
        /// The COM source handed to the constructor. It stays set so the connection point can be
        /// found again after a full teardown.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One entry per added handler, in add order; null before any add and after the last
        /// remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add and again after the last remove. The add accessor uses this to
        /// trigger Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the connection point for this event interface through the container and creates an
        /// empty sink list. If the lookup throws, both fields stay as they were.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid tmp = new System.Guid(new byte[] { 29, 90, 48, 86, 180, 29, 160, 77, 144, 169, 104, 80, 239, 182, 14, 57 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Every add creates and advises a separate sink, so the number of connections equals the
        /// number of handlers currently added.
        /// </summary>
        public event _IBTProximityEvents_OnProximityStatusChangeEventHandler OnProximityStatusChange
        {
            [System.Runtime.InteropServices.ComVisibleAttribute(true)]
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // Lazily connects on the first subscription, or after the previous last
                    // subscription tore the connection down.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    _IBTProximityEvents_SinkHelper tmp = new _IBTProximityEvents_SinkHelper();
                    int dwCookie;
                    // Advise must succeed before the helper is recorded; a failure leaves the list
                    // as it was, and the lock is still released by finally.
                    this.m_ConnectionPoint.Advise(tmp, out dwCookie);
                    tmp.m_dwCookie = dwCookie;
                    tmp.m_OnProximityStatusChangeDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }

            [System.Runtime.InteropServices.ComVisibleAttribute(true)]
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // A null list means there is nothing to remove, so the accessor simply
                    // returns.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if ((0 < count))
                        {
                            do
                            {
                                _IBTProximityEvents_SinkHelper sinkHelper = ((_IBTProximityEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                                // Only the first helper whose handler equals value is removed, so
                                // a handler added twice needs two removes; an unmatched value
                                // leaves everything unchanged.
                                if (((sinkHelper.m_OnProximityStatusChangeDelegate != null) && sinkHelper.m_OnProximityStatusChangeDelegate.Equals(value)))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    // Compares against the count from before RemoveAt, so this
                                    // branch keeps the connection while other sinks still exist.
                                    if ((1 < count))
                                    {
                                        break;
                                    }
                                    // The last sink is gone, so the connection point's runtime
                                    // reference is released and both fields are cleared; a later
                                    // add reconnects through Init.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                index = (index + 1);
                            }
                            while ((index < count));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Keeps the source as a connection point container; the cast fails at once with
        /// InvalidCastException if the source does not support that interface.
        /// </summary>
        public _IBTProximityEvents_EventProvider(object pContainer)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pContainer));
        }

        /// <summary>
        /// Runs Finalize now and then stops the garbage collector from finalizing the object again.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for state-change events. It is advised once per subscription and forwards each call to
    /// one stored handler.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public sealed class _IBTDUNApiEvents_SinkHelper : _IBTDUNApiEvents
    {
        /// <summary>
        /// Remains null until the provider stores it after Advise, so early calls do nothing.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public _IBTDUNApiEvents_StateChangeEventHandler m_StateChangeDelegate;
        /// <summary>
        /// Cookie that identifies this sink's connection when the provider unadvises it.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int m_dwCookie;

        /// <summary>
        /// Forwards all six arguments, including the unsigned last one, to the handler unchanged;
        /// nothing happens when no handler is set.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public void StateChange(object Event, object StateMask, object BatteryLevel, object SignalStrength, short RoamStatus, uint dwBearerTechnology)
        {
            if ((this.m_StateChangeDelegate != null))
            {
                this.m_StateChangeDelegate(Event, StateMask, BatteryLevel, SignalStrength, RoamStatus, dwBearerTechnology);
                return;
            }
        }

        /// <summary>
        /// Creates an unadvised helper; the provider fills in the cookie and handler.
        /// </summary>
        internal _IBTDUNApiEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_StateChangeDelegate = null;
        }
    }

    internal sealed partial class _IBTDUNApiEvents_EventProvider : _IBTDUNApiEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Source container, kept so that Init can run again after a full disconnect.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sinks in add order; null whenever the provider is disconnected.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no connection; the add accessor checks it before advising.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up this interface's connection point and starts a fresh, empty sink list. A
        /// failing lookup surfaces as an exception, and neither field changes.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid tmp = new System.Guid(new byte[] { 65, 3, 54, 187, 167, 87, 153, 77, 134, 168, 151, 15, 64, 227, 13, 237 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Separate sink per subscription; duplicate handlers are each called and each need their
        /// own remove.
        /// </summary>
        public event _IBTDUNApiEvents_StateChangeEventHandler StateChange
        {
            [System.Runtime.InteropServices.ComVisibleAttribute(true)]
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // Runs Init on the first add and after the previous last handler was removed.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    _IBTDUNApiEvents_SinkHelper tmp = new _IBTDUNApiEvents_SinkHelper();
                    int dwCookie;
                    // Advise before recording: if it throws, the helper is discarded and the list
                    // is not touched.
                    this.m_ConnectionPoint.Advise(tmp, out dwCookie);
                    tmp.m_dwCookie = dwCookie;
                    tmp.m_StateChangeDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }

            [System.Runtime.InteropServices.ComVisibleAttribute(true)]
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // Nothing has been added, or everything has been removed, so there is nothing
                    // to do.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if ((0 < count))
                        {
                            do
                            {
                                _IBTDUNApiEvents_SinkHelper sinkHelper = ((_IBTDUNApiEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                                // Matches by delegate equality and stops at the first match in add
                                // order.
                                if (((sinkHelper.m_StateChangeDelegate != null) && sinkHelper.m_StateChangeDelegate.Equals(value)))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    // The pre-removal count is above 1, so other sinks still need
                                    // the connection point.
                                    if ((1 < count))
                                    {
                                        break;
                                    }
                                    // Tearing down after the final sink: the connection point is
                                    // released, both fields are cleared, and the next add
                                    // reconnects.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                index = (index + 1);
                            }
                            while ((index < count));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Only stores the container; the cast throws InvalidCastException if the object does not
        /// support connection points.
        /// </summary>
        public _IBTDUNApiEvents_EventProvider(object pContainer)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pContainer));
        }

        /// <summary>
        /// Calls Finalize directly and then suppresses the later finalizer call.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// A helper that carries only a cookie; it declares no handler fields, so it relays nothing.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public sealed class _IBTTraceControlEvents_SinkHelper : _IBTTraceControlEvents
    {
        /// <summary>
        /// Holds a connection cookie, 0 until set.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int m_dwCookie;

        internal _IBTTraceControlEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    internal sealed partial class _IBTTraceControlEvents_EventProvider : _IBTTraceControlEvents_Event, System.IDisposable
    {
        /// <summary>
        /// The source container captured by the constructor.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sink list that Init creates.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point that Init assigns.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for this interface's identifier and creates an empty sink
        /// list; a failed lookup throws and leaves both fields unset.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid tmp = new System.Guid(new byte[] { 33, 237, 18, 9, 186, 9, 213, 17, 161, 251, 0, 144, 150, 2, 24, 203 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Casts the source to a connection point container; InvalidCastException if unsupported.
        /// </summary>
        public _IBTTraceControlEvents_EventProvider(object pContainer)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pContainer));
        }

        /// <summary>
        /// Same dispose pattern as the other providers: Finalize now, then suppress the finalizer.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// A single sink type implementing four event methods. Each advised instance carries just one
    /// non-null handler, because each add accessor sets only its own field.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public sealed class _IBTHAGApiEvents_SinkHelper : _IBTHAGApiEvents
    {
        /// <summary>
        /// Set only by the StateChange add accessor.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public _IBTHAGApiEvents_StateChangeEventHandler m_StateChangeDelegate;
        /// <summary>
        /// Set only by the ConnectRequest add accessor.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public _IBTHAGApiEvents_ConnectRequestEventHandler m_ConnectRequestDelegate;
        /// <summary>
        /// Set only by the VRStateChange add accessor.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public _IBTHAGApiEvents_VRStateChangeEventHandler m_VRStateChangeDelegate;
        /// <summary>
        /// Set only by the AVStreamingChange add accessor.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public _IBTHAGApiEvents_AVStreamingChangeEventHandler m_AVStreamingChangeDelegate;
        /// <summary>
        /// Cookie from Advise, shared by whichever single event this helper serves.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int m_dwCookie;

        /// <summary>
        /// The source calls this on every advised helper. Helpers created for other events have no
        /// StateChange handler and ignore the call.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public void StateChange(object pHandsFreeProxyAddr, object devclass, object StateMask, int RoamStatus, int ServiceList)
        {
            if ((this.m_StateChangeDelegate != null))
            {
                this.m_StateChangeDelegate(pHandsFreeProxyAddr, devclass, StateMask, RoamStatus, ServiceList);
                return;
            }
        }

        /// <summary>
        /// Forwards a connect request to its handler, if this helper was created for
        /// ConnectRequest.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public void ConnectRequest(object pHandsFreeProxyAddr, object devclass, object addr)
        {
            if ((this.m_ConnectRequestDelegate != null))
            {
                this.m_ConnectRequestDelegate(pHandsFreeProxyAddr, devclass, addr);
                return;
            }
        }

        /// <summary>
        /// Relays voice-recognition state changes only when this helper's VRStateChange handler is
        /// set.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public void VRStateChange(object pHandsFreeProxyAddr, int VRState, object handle)
        {
            if ((this.m_VRStateChangeDelegate != null))
            {
                this.m_VRStateChangeDelegate(pHandsFreeProxyAddr, VRState, handle);
                return;
            }
        }

        /// <summary>
        /// Passes the new state value to the handler, and is a no-op on helpers created for other
        /// events.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public void AVStreamingChange(int newState)
        {
            if ((this.m_AVStreamingChangeDelegate != null))
            {
                this.m_AVStreamingChangeDelegate(newState);
                return;
            }
        }

        /// <summary>
        /// Starts with all four handlers null; the provider sets exactly one of them after Advise.
        /// </summary>
        internal _IBTHAGApiEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_StateChangeDelegate = null;
            this.m_ConnectRequestDelegate = null;
            this.m_VRStateChangeDelegate = null;
            this.m_AVStreamingChangeDelegate = null;
        }
    }

    internal sealed partial class _IBTHAGApiEvents_EventProvider : _IBTHAGApiEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Source container, retained so Init can reconnect after a full teardown.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One list shared by all four events. A helper's position says nothing about which event
        /// it serves; only its non-null field does.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A single connection point serves all four events; null until the first add of any of
        /// them.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the connection point for this interface and creates the shared, empty sink list. A
        /// failing lookup throws and leaves both fields unset.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid tmp = new System.Guid(new byte[] { 70, 251, 203, 253, 51, 60, 89, 78, 178, 168, 187, 63, 23, 87, 54, 90 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each subscription advises its own sink and records only the StateChange handler in it.
        /// </summary>
        public event _IBTHAGApiEvents_StateChangeEventHandler StateChange
        {
            [System.Runtime.InteropServices.ComVisibleAttribute(true)]
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // Connects on the first add of any of the four events.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    _IBTHAGApiEvents_SinkHelper tmp = new _IBTHAGApiEvents_SinkHelper();
                    int dwCookie;
                    // Advise first; if it fails, no helper is added to the shared list.
                    this.m_ConnectionPoint.Advise(tmp, out dwCookie);
                    tmp.m_dwCookie = dwCookie;
                    tmp.m_StateChangeDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }

            [System.Runtime.InteropServices.ComVisibleAttribute(true)]
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // The shared list is null when no handler of any of the four events is
                    // attached.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if ((0 < count))
                        {
                            do
                            {
                                _IBTHAGApiEvents_SinkHelper sinkHelper = ((_IBTHAGApiEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                                // Only helpers whose StateChange field equals value match. Helpers
                                // for the other three events have null here and are skipped.
                                if (((sinkHelper.m_StateChangeDelegate != null) && sinkHelper.m_StateChangeDelegate.Equals(value)))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    // The count covers all four events, so the connection stays
                                    // while any handler of any event remains.
                                    if ((1 < count))
                                    {
                                        break;
                                    }
                                    // Reached only when this was the sole sink across all four
                                    // events; releasing here disconnects every event until the
                                    // next add.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                index = (index + 1);
                            }
                            while ((index < count));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern as StateChange, but the new helper's ConnectRequest field is the one set.
        /// </summary>
        public event _IBTHAGApiEvents_ConnectRequestEventHandler ConnectRequest
        {
            [System.Runtime.InteropServices.ComVisibleAttribute(true)]
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // The shared connection point may already exist from another event's add; Init
                    // runs only if none does.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    _IBTHAGApiEvents_SinkHelper tmp = new _IBTHAGApiEvents_SinkHelper();
                    int dwCookie;
                    // Registers a new sink on the shared connection point; the helper is listed
                    // only if Advise succeeds.
                    this.m_ConnectionPoint.Advise(tmp, out dwCookie);
                    tmp.m_dwCookie = dwCookie;
                    tmp.m_ConnectRequestDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }

            [System.Runtime.InteropServices.ComVisibleAttribute(true)]
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if ((0 < count))
                        {
                            do
                            {
                                _IBTHAGApiEvents_SinkHelper sinkHelper = ((_IBTHAGApiEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                                // Matches only on ConnectRequest handlers, and the first equal one
                                // in add order wins.
                                if (((sinkHelper.m_ConnectRequestDelegate != null) && sinkHelper.m_ConnectRequestDelegate.Equals(value)))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    // Other sinks, for any of the four events, still use the
                                    // connection point.
                                    if ((1 < count))
                                    {
                                        break;
                                    }
                                    // No sinks remain for any event, so the shared connection
                                    // point is released and Init will run on the next add.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                index = (index + 1);
                            }
                            while ((index < count));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Advises a dedicated sink whose only handler is the VRStateChange one.
        /// </summary>
        public event _IBTHAGApiEvents_VRStateChangeEventHandler VRStateChange
        {
            [System.Runtime.InteropServices.ComVisibleAttribute(true)]
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // Connects lazily if no other event has done so already.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    _IBTHAGApiEvents_SinkHelper tmp = new _IBTHAGApiEvents_SinkHelper();
                    int dwCookie;
                    // Advise precedes storing the handler, so the null checks in the sink ignore
                    // calls made during Advise.
                    this.m_ConnectionPoint.Advise(tmp, out dwCookie);
                    tmp.m_dwCookie = dwCookie;
                    tmp.m_VRStateChangeDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }

            [System.Runtime.InteropServices.ComVisibleAttribute(true)]
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if ((0 < count))
                        {
                            do
                            {
                                _IBTHAGApiEvents_SinkHelper sinkHelper = ((_IBTHAGApiEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                                // A null VRStateChange field marks a helper added for another
                                // event; such helpers are skipped.
                                if (((sinkHelper.m_VRStateChangeDelegate != null) && sinkHelper.m_VRStateChangeDelegate.Equals(value)))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    // The pre-removal count includes sinks for every event, not
                                    // just this one.
                                    if ((1 < count))
                                    {
                                        break;
                                    }
                                    // Last sink of all, so the shared connection point is torn
                                    // down and both fields are cleared.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                index = (index + 1);
                            }
                            while ((index < count));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Dedicated sink per subscription, holding only the AVStreamingChange handler.
        /// </summary>
        public event _IBTHAGApiEvents_AVStreamingChangeEventHandler AVStreamingChange
        {
            [System.Runtime.InteropServices.ComVisibleAttribute(true)]
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // Reuses the existing connection point when another event already connected.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    _IBTHAGApiEvents_SinkHelper tmp = new _IBTHAGApiEvents_SinkHelper();
                    int dwCookie;
                    // Advise must succeed before the helper enters the shared list.
                    this.m_ConnectionPoint.Advise(tmp, out dwCookie);
                    tmp.m_dwCookie = dwCookie;
                    tmp.m_AVStreamingChangeDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmp);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }

            [System.Runtime.InteropServices.ComVisibleAttribute(true)]
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if ((0 < count))
                        {
                            do
                            {
                                _IBTHAGApiEvents_SinkHelper sinkHelper = ((_IBTHAGApiEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                                // Compares only AVStreamingChange handlers; removes at most one
                                // helper per call.
                                if (((sinkHelper.m_AVStreamingChangeDelegate != null) && sinkHelper.m_AVStreamingChangeDelegate.Equals(value)))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    // Keeps the connection while any other sink of any event
                                    // remains.
                                    if ((1 < count))
                                    {
                                        break;
                                    }
                                    // Final sink removed: the shared connection point is released
                                    // and the provider returns to its unconnected state.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                index = (index + 1);
                            }
                            while ((index < count));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Stores the container; the cast throws InvalidCastException if it lacks connection point
        /// support.
        /// </summary>
        public _IBTHAGApiEvents_EventProvider(object pContainer)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pContainer));
        }

        /// <summary>
        /// Finalize is called directly, and the collector is then told not to call it again.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// One sink type for three device events; each call is forwarded only when the matching handler
    /// field is set.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public sealed class _IBTMApiEvents_SinkHelper : _IBTMApiEvents
    {
        /// <summary>
        /// Handler for DeviceReset, null until assigned.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public _IBTMApiEvents_DeviceResetEventHandler m_DeviceResetDelegate;
        /// <summary>
        /// Handler for ConfigurationReset, null until assigned.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public _IBTMApiEvents_ConfigurationResetEventHandler m_ConfigurationResetDelegate;
        /// <summary>
        /// Handler for DeviceStatus, null until assigned.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public _IBTMApiEvents_DeviceStatusEventHandler m_DeviceStatusDelegate;
        /// <summary>
        /// Connection cookie, 0 until assigned after Advise.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int m_dwCookie;

        /// <summary>
        /// Forwards the single integer to the DeviceReset handler, or ignores the call when none is
        /// set.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public void DeviceReset(int lpData)
        {
            if ((this.m_DeviceResetDelegate != null))
            {
                this.m_DeviceResetDelegate(lpData);
                return;
            }
        }

        /// <summary>
        /// Takes no arguments and simply invokes the handler if one is present.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public void ConfigurationReset()
        {
            if ((this.m_ConfigurationResetDelegate != null))
            {
                this.m_ConfigurationResetDelegate();
                return;
            }
        }

        /// <summary>
        /// Passes both integers unchanged to the DeviceStatus handler.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public void DeviceStatus(int dwSvcEventType, int dwResultCode)
        {
            if ((this.m_DeviceStatusDelegate != null))
            {
                this.m_DeviceStatusDelegate(dwSvcEventType, dwResultCode);
                return;
            }
        }

        /// <summary>
        /// All three handlers start null and the cookie 0 until a provider assigns them.
        /// </summary>
        internal _IBTMApiEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_DeviceResetDelegate = null;
            this.m_ConfigurationResetDelegate = null;
            this.m_DeviceStatusDelegate = null;
        }
    }
}
