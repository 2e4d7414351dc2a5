/*
 * Connects .NET event subscriptions to a COM event source through its connection point, for the
 * fifteen events of _IBtwHeadsetIfEvents_Event. The constructor keeps the source as an
 * IConnectionPointContainer, and the first add_ call runs Init to find the connection point and
 * create the helper list. Each add_ method advises a new _IBtwHeadsetIfEvents_SinkHelper that
 * carries the caller's delegate and its cookie, then appends it to the list. The matching remove_
 * method unadvises the first helper holding an equal delegate, and when the last helper goes it
 * releases the connection point and clears both fields. Every add_ and remove_ call runs under a
 * monitor lock on this instance.
 */
namespace BTSTACKSERVERLib {
    using System.Runtime.InteropServices;
    
    internal sealed partial class _IBtwHeadsetIfEvents_EventProvider : _IBtwHeadsetIfEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Set once by the constructor and never changed. Init asks it for the connection point
        /// each time m_ConnectionPoint is null, so it has to stay usable for as long as events may
        /// be added.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink helper per successful add_ call, in subscription order, across all event
        /// kinds. It is null before the first add_ and again after the last remove_, always
        /// together with m_ConnectionPoint.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// A null value means "not connected". Every add_ method tests it to decide whether to call
        /// Init, and the remove_ that takes out the last helper releases it and sets it back to
        /// null.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Finds the connection point for a fixed interface GUID on the container and starts an
        /// empty helper list. It is called only from the add_ methods, inside the lock, and only
        /// when m_ConnectionPoint is null.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The GUID tells FindConnectionPoint which outgoing interface to connect to. It is
            // passed by ref because that is how the interop signature declares the parameter.
            System.Guid tmp = new System.Guid(0xb859b348, 0x5d09, 0x4138, 0x9e, 0xf, 0xea, 0xa1, 0x4e, 0xa9, 0xaa, 0x3f);
            // A failing HRESULT here is thrown as an exception before either field is assigned.
            // m_ConnectionPoint therefore stays null, and the next add_ call retries Init.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // A new list is created rather than an old one reused. Init runs only when
            // m_ConnectionPoint is null, and in that state the list is null as well.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Subscribes NewSink to AcceptPhone. Every call makes its own COM advise, so adding the
        /// same delegate twice creates two helpers with two cookies, and each one needs its own
        /// remove_AcceptPhone.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void add_AcceptPhone(_IBtwHeadsetIfEvents_AcceptPhoneEventHandler NewSink) {
            // Locking this instance serializes all add_ and remove_ methods, including the lazy
            // Init. Two first-time subscribers therefore cannot both run Init.
            System.Threading.Monitor.Enter(this);
            try {
                // This is the lazy connect: the connection point is looked up only on the first
                // subscription, or on the first one after a full teardown.
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                // The helper carries only the AcceptPhone delegate, and its other delegate fields
                // stay null. That is why the remove_ methods check their own field for null before
                // calling Equals.
                _IBtwHeadsetIfEvents_SinkHelper helper = new _IBtwHeadsetIfEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the helper object as the sink and returns a cookie for this one
                // registration. If Advise throws, the helper is never stored, and the finally
                // block still releases the lock.
                m_ConnectionPoint.Advise(helper, out cookie);
                // Unadvise accepts only this cookie, so it is kept on the helper for a later
                // remove_.
                helper.m_dwCookie = cookie;
                helper.m_AcceptPhoneDelegate = NewSink;
                // The helper is added only after Advise has succeeded, so the list contains only
                // helpers that are actually registered.
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                // The finally block exits the monitor even when Init or Advise throws, so a failed
                // subscription does not leave the instance locked.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes the first helper whose AcceptPhone delegate equals RemoveSink. For
        /// single-cast delegates, Equals compares target and method, so a new delegate built from
        /// the same method and object still matches. A delegate that was never added does nothing.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void remove_AcceptPhone(_IBtwHeadsetIfEvents_AcceptPhoneEventHandler RemoveSink) {
            System.Threading.Monitor.Enter(this);
            try {
                // A null list means there is no connection at all, either because nothing was ever
                // subscribed or because everything was removed. In that case there is nothing to
                // unadvise.
                if ((m_aEventSinkHelpers != null)) {
                    object tempobj_2 = null;
                    // len is read once. That is safe because the loop breaks right after RemoveAt,
                    // so the shorter list is never indexed with the old bound.
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < len); i = (i + 1)) {
                        tempobj_2 = m_aEventSinkHelpers[i];
                        _IBtwHeadsetIfEvents_SinkHelper helper = ((_IBtwHeadsetIfEvents_SinkHelper)(tempobj_2));
                        // Helpers of other events have this field null and are skipped. Only the
                        // first equal delegate is removed, so duplicate subscriptions need one
                        // call each.
                        if (((helper.m_AcceptPhoneDelegate != null) 
                                    && helper.m_AcceptPhoneDelegate.Equals(RemoveSink))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise with the stored cookie ends only this helper's
                            // registration; other helpers on the same connection point stay
                            // advised.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // len is the count before removal. With 3 helpers, 2 remain and the
                            // connection point is kept. With 1 helper, 0 remain and control falls
                            // through to the teardown.
                            if ((len > 1)) {
                                break;
                            }
                            // ReleaseComObject drops the wrapper's reference to the connection
                            // point. Setting both fields to null afterwards restores the
                            // not-connected state, so the next add_ calls Init.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Follows the same steps as the other add_ methods but stores NewSink in
        /// m_SetAudioRoutingDelegate. Subscriptions to different events share one connection point
        /// and one list, each through its own helper and cookie.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void add_SetAudioRouting(_IBtwHeadsetIfEvents_SetAudioRoutingEventHandler NewSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper helper = new _IBtwHeadsetIfEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_SetAudioRoutingDelegate = NewSink;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matches only on m_SetAudioRoutingDelegate. The connection point is released only if this
        /// helper was the last one of any event. For example, with one AcceptPhone helper and one
        /// SetAudioRouting helper, removing SetAudioRouting sees len 2 and keeps the connection.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void remove_SetAudioRouting(_IBtwHeadsetIfEvents_SetAudioRoutingEventHandler RemoveSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    object tempobj_2 = null;
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < len); i = (i + 1)) {
                        tempobj_2 = m_aEventSinkHelpers[i];
                        _IBtwHeadsetIfEvents_SinkHelper helper = ((_IBtwHeadsetIfEvents_SinkHelper)(tempobj_2));
                        if (((helper.m_SetAudioRoutingDelegate != null) 
                                    && helper.m_SetAudioRoutingDelegate.Equals(RemoveSink))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((len > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// A null NewSink is not rejected: a helper is still advised with m_CallDelegate null.
        /// remove_Call skips helpers whose field is null, so that registration cannot be matched
        /// there.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void add_Call(_IBtwHeadsetIfEvents_CallEventHandler NewSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper helper = new _IBtwHeadsetIfEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CallDelegate = NewSink;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// A null RemoveSink never matches. The null test on m_CallDelegate comes first, and
        /// Equals(null) on a delegate is false, so the call only takes and releases the lock.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void remove_Call(_IBtwHeadsetIfEvents_CallEventHandler RemoveSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    object tempobj_2 = null;
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < len); i = (i + 1)) {
                        tempobj_2 = m_aEventSinkHelpers[i];
                        _IBtwHeadsetIfEvents_SinkHelper helper = ((_IBtwHeadsetIfEvents_SinkHelper)(tempobj_2));
                        if (((helper.m_CallDelegate != null) 
                                    && helper.m_CallDelegate.Equals(RemoveSink))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((len > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The lock is held across Advise, which is a COM call. Other threads adding or removing
        /// any event wait until Advise returns.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void add_DisconnectAllCalls(_IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler NewSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper helper = new _IBtwHeadsetIfEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DisconnectAllCallsDelegate = NewSink;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unadvise and the teardown both run while the lock is held. A concurrent add_ therefore
        /// never sees the list null while the connection point is still set.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void remove_DisconnectAllCalls(_IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler RemoveSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    object tempobj_2 = null;
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < len); i = (i + 1)) {
                        tempobj_2 = m_aEventSinkHelpers[i];
                        _IBtwHeadsetIfEvents_SinkHelper helper = ((_IBtwHeadsetIfEvents_SinkHelper)(tempobj_2));
                        if (((helper.m_DisconnectAllCallsDelegate != null) 
                                    && helper.m_DisconnectAllCallsDelegate.Equals(RemoveSink))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((len > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Init runs here only if no event of any kind is currently subscribed. Otherwise this call
        /// reuses the existing connection point and only appends to the list.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void add_SendDTMF(_IBtwHeadsetIfEvents_SendDTMFEventHandler NewSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper helper = new _IBtwHeadsetIfEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_SendDTMFDelegate = NewSink;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// For example, with the list [A (SendDTMF), B (Call)] and RemoveSink equal to A's
        /// delegate, index 0 matches. A is removed and its cookie unadvised, and because len is 2
        /// the loop breaks with B still advised.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void remove_SendDTMF(_IBtwHeadsetIfEvents_SendDTMFEventHandler RemoveSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    object tempobj_2 = null;
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < len); i = (i + 1)) {
                        tempobj_2 = m_aEventSinkHelpers[i];
                        _IBtwHeadsetIfEvents_SinkHelper helper = ((_IBtwHeadsetIfEvents_SinkHelper)(tempobj_2));
                        if (((helper.m_SendDTMFDelegate != null) 
                                    && helper.m_SendDTMFDelegate.Equals(RemoveSink))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((len > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Every call builds a new helper, so the helper object never identifies a subscription
        /// from outside. remove_SetCallHold finds it by the delegate it carries.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void add_SetCallHold(_IBtwHeadsetIfEvents_SetCallHoldEventHandler NewSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper helper = new _IBtwHeadsetIfEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_SetCallHoldDelegate = NewSink;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The search starts at index 0, so when the same delegate was added more than once, the
        /// oldest registration is removed first.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void remove_SetCallHold(_IBtwHeadsetIfEvents_SetCallHoldEventHandler RemoveSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    object tempobj_2 = null;
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < len); i = (i + 1)) {
                        tempobj_2 = m_aEventSinkHelpers[i];
                        _IBtwHeadsetIfEvents_SinkHelper helper = ((_IBtwHeadsetIfEvents_SinkHelper)(tempobj_2));
                        if (((helper.m_SetCallHoldDelegate != null) 
                                    && helper.m_SetCallHoldDelegate.Equals(RemoveSink))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((len > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The list grows by one entry per call, and that entry can later be matched only through
        /// its GetSubscriberNumber field.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void add_GetSubscriberNumber(_IBtwHeadsetIfEvents_GetSubscriberNumberEventHandler NewSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper helper = new _IBtwHeadsetIfEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_GetSubscriberNumberDelegate = NewSink;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// When the list holds only this event's helper, len is 1. After RemoveAt and Unadvise, the
        /// connection point is released and both fields become null, and a later remove_ of any
        /// event stops at the null check.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void remove_GetSubscriberNumber(_IBtwHeadsetIfEvents_GetSubscriberNumberEventHandler RemoveSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    object tempobj_2 = null;
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < len); i = (i + 1)) {
                        tempobj_2 = m_aEventSinkHelpers[i];
                        _IBtwHeadsetIfEvents_SinkHelper helper = ((_IBtwHeadsetIfEvents_SinkHelper)(tempobj_2));
                        if (((helper.m_GetSubscriberNumberDelegate != null) 
                                    && helper.m_GetSubscriberNumberDelegate.Equals(RemoveSink))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((len > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// If Advise throws after a first-time Init, the connection point and the empty list stay
        /// in place. The next add_ then reuses them without calling Init again.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void add_GetNetStatus(_IBtwHeadsetIfEvents_GetNetStatusEventHandler NewSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper helper = new _IBtwHeadsetIfEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_GetNetStatusDelegate = NewSink;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast to _IBtwHeadsetIfEvents_SinkHelper holds because only the add_ methods put
        /// items in the list, and each of them adds that type.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void remove_GetNetStatus(_IBtwHeadsetIfEvents_GetNetStatusEventHandler RemoveSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    object tempobj_2 = null;
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < len); i = (i + 1)) {
                        tempobj_2 = m_aEventSinkHelpers[i];
                        _IBtwHeadsetIfEvents_SinkHelper helper = ((_IBtwHeadsetIfEvents_SinkHelper)(tempobj_2));
                        if (((helper.m_GetNetStatusDelegate != null) 
                                    && helper.m_GetNetStatusDelegate.Equals(RemoveSink))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((len > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Stores NewSink in m_HeadsetConnectionStateChangedDelegate. The lazy-connect, advise and
        /// record steps are the same as in every other add_ method.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void add_HeadsetConnectionStateChanged(_IBtwHeadsetIfEvents_HeadsetConnectionStateChangedEventHandler NewSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper helper = new _IBtwHeadsetIfEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_HeadsetConnectionStateChangedDelegate = NewSink;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unadvise runs before the len test, so the COM registration ends in both branches. Only
        /// the release of the shared connection point depends on whether other helpers remain.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void remove_HeadsetConnectionStateChanged(_IBtwHeadsetIfEvents_HeadsetConnectionStateChangedEventHandler RemoveSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    object tempobj_2 = null;
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < len); i = (i + 1)) {
                        tempobj_2 = m_aEventSinkHelpers[i];
                        _IBtwHeadsetIfEvents_SinkHelper helper = ((_IBtwHeadsetIfEvents_SinkHelper)(tempobj_2));
                        if (((helper.m_HeadsetConnectionStateChangedDelegate != null) 
                                    && helper.m_HeadsetConnectionStateChangedDelegate.Equals(RemoveSink))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((len > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The shared fields are read and written here only while the monitor on this instance is
        /// held, as in every add_ and remove_ method.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void add_GetCurrentCalls(_IBtwHeadsetIfEvents_GetCurrentCallsEventHandler NewSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper helper = new _IBtwHeadsetIfEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_GetCurrentCallsDelegate = NewSink;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// For example, with the same delegate subscribed twice, the first call removes index 0 and
        /// keeps the connection because len is 2. The second call sees len 1, removes the last
        /// helper and releases the connection point.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void remove_GetCurrentCalls(_IBtwHeadsetIfEvents_GetCurrentCallsEventHandler RemoveSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    object tempobj_2 = null;
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < len); i = (i + 1)) {
                        tempobj_2 = m_aEventSinkHelpers[i];
                        _IBtwHeadsetIfEvents_SinkHelper helper = ((_IBtwHeadsetIfEvents_SinkHelper)(tempobj_2));
                        if (((helper.m_GetCurrentCallsDelegate != null) 
                                    && helper.m_GetCurrentCallsDelegate.Equals(RemoveSink))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((len > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// A subscription here counts toward keeping the shared connection point open. It stays
        /// open as long as any helper of any event remains in the list.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void add_GetNetworkOperator(_IBtwHeadsetIfEvents_GetNetworkOperatorEventHandler NewSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper helper = new _IBtwHeadsetIfEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_GetNetworkOperatorDelegate = NewSink;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// If Unadvise throws, the exception propagates after RemoveAt has already taken the helper
        /// out of the list, and the finally block still exits the monitor.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void remove_GetNetworkOperator(_IBtwHeadsetIfEvents_GetNetworkOperatorEventHandler RemoveSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    object tempobj_2 = null;
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < len); i = (i + 1)) {
                        tempobj_2 = m_aEventSinkHelpers[i];
                        _IBtwHeadsetIfEvents_SinkHelper helper = ((_IBtwHeadsetIfEvents_SinkHelper)(tempobj_2));
                        if (((helper.m_GetNetworkOperatorDelegate != null) 
                                    && helper.m_GetNetworkOperatorDelegate.Equals(RemoveSink))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((len > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Returns nothing and reports failure only by an exception from Init or Advise. On
        /// success, the list Count has grown by exactly one.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void add_GetPhoneBookCount(_IBtwHeadsetIfEvents_GetPhoneBookCountEventHandler NewSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper helper = new _IBtwHeadsetIfEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_GetPhoneBookCountDelegate = NewSink;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The lookup is linear in the number of helpers across all events, because one list holds
        /// every event kind.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void remove_GetPhoneBookCount(_IBtwHeadsetIfEvents_GetPhoneBookCountEventHandler RemoveSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    object tempobj_2 = null;
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < len); i = (i + 1)) {
                        tempobj_2 = m_aEventSinkHelpers[i];
                        _IBtwHeadsetIfEvents_SinkHelper helper = ((_IBtwHeadsetIfEvents_SinkHelper)(tempobj_2));
                        if (((helper.m_GetPhoneBookCountDelegate != null) 
                                    && helper.m_GetPhoneBookCountDelegate.Equals(RemoveSink))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((len > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// m_dwCookie and the delegate field are both set before the helper enters the list that
        /// the remove_ methods scan.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void add_GetPhoneBookContacts(_IBtwHeadsetIfEvents_GetPhoneBookContactsEventHandler NewSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper helper = new _IBtwHeadsetIfEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_GetPhoneBookContactsDelegate = NewSink;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The connection point is released only on the path where len was 1, which means the list
        /// is now empty. It is never released while another helper still holds an advise on it.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void remove_GetPhoneBookContacts(_IBtwHeadsetIfEvents_GetPhoneBookContactsEventHandler RemoveSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    object tempobj_2 = null;
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < len); i = (i + 1)) {
                        tempobj_2 = m_aEventSinkHelpers[i];
                        _IBtwHeadsetIfEvents_SinkHelper helper = ((_IBtwHeadsetIfEvents_SinkHelper)(tempobj_2));
                        if (((helper.m_GetPhoneBookContactsDelegate != null) 
                                    && helper.m_GetPhoneBookContactsDelegate.Equals(RemoveSink))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((len > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Stores NewSink in m_GetPhoneBookSpeedDialsDelegate. ComVisible(true) exposes this
        /// accessor to COM, as with the other accessors.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void add_GetPhoneBookSpeedDials(_IBtwHeadsetIfEvents_GetPhoneBookSpeedDialsEventHandler NewSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper helper = new _IBtwHeadsetIfEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_GetPhoneBookSpeedDialsDelegate = NewSink;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matching is by delegate value, not by helper identity or cookie, so callers never handle
        /// the cookie; it stays inside the helper and this method.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void remove_GetPhoneBookSpeedDials(_IBtwHeadsetIfEvents_GetPhoneBookSpeedDialsEventHandler RemoveSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    object tempobj_2 = null;
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < len); i = (i + 1)) {
                        tempobj_2 = m_aEventSinkHelpers[i];
                        _IBtwHeadsetIfEvents_SinkHelper helper = ((_IBtwHeadsetIfEvents_SinkHelper)(tempobj_2));
                        if (((helper.m_GetPhoneBookSpeedDialsDelegate != null) 
                                    && helper.m_GetPhoneBookSpeedDialsDelegate.Equals(RemoveSink))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((len > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribing after a full teardown reconnects. m_ConnectionPoint is null, so Init finds
        /// the connection point again and starts an empty list before this helper is added.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void add_GetPhoneBookLogs(_IBtwHeadsetIfEvents_GetPhoneBookLogsEventHandler NewSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper helper = new _IBtwHeadsetIfEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_GetPhoneBookLogsDelegate = NewSink;
                m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Clearing m_aEventSinkHelpers as well as m_ConnectionPoint keeps the two fields null
        /// together. The add_ methods' check on m_ConnectionPoint and the remove_ methods' check on
        /// the list both rely on that.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void remove_GetPhoneBookLogs(_IBtwHeadsetIfEvents_GetPhoneBookLogsEventHandler RemoveSink) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    object tempobj_2 = null;
                    int len = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < len); i = (i + 1)) {
                        tempobj_2 = m_aEventSinkHelpers[i];
                        _IBtwHeadsetIfEvents_SinkHelper helper = ((_IBtwHeadsetIfEvents_SinkHelper)(tempobj_2));
                        if (((helper.m_GetPhoneBookLogsDelegate != null) 
                                    && helper.m_GetPhoneBookLogsDelegate.Equals(RemoveSink))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((len > 1)) {
                                break;
                            }
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Stores the event source as an IConnectionPointContainer. The cast throws
        /// InvalidCastException if the object does not provide that interface, and no connection is
        /// made until the first add_.
        /// </summary>
        public _IBtwHeadsetIfEvents_EventProvider(object container) {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Calls this class's Finalize now, then SuppressFinalize tells the garbage collector not
        /// to run this object's finalizer later.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public void Dispose() {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
