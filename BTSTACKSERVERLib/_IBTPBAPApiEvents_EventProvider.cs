/*
 * Connects three .NET events to one COM connection point: StateChange, PBAPReadPhonebookComplete
 * and PhonebookStatusChange. All three share a single connection point and a single list of sink
 * helpers. Each add calls Init if needed, creates a fresh helper with only that event's delegate
 * set, advises it and stores the helper. Each remove looks only at its own delegate field. It
 * unadvises the first matching helper and releases the connection point once the shared list had
 * just one entry. Every add and remove runs under a lock on this instance.
 */
namespace BTSTACKSERVERLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security.Permissions;
    using System.Threading;

    internal sealed partial class _IBTPBAPApiEvents_EventProvider : _IBTPBAPApiEvents_Event, IDisposable
    {
        /// <summary>
        /// One list is shared by helpers for all three events. Its count therefore covers
        /// subscriptions of every type, not just one.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        private IConnectionPointContainer m_ConnectionPointContainer;

        public _IBTPBAPApiEvents_EventProvider(object pyObj)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) pyObj;
        }

		[ComVisible(true)]
        public void add_StateChange(_IBTPBAPApiEvents_StateChangeEventHandler pyDelegate)
        {
            // The lock keeps a concurrent add from running Init twice, and keeps the list from
            // changing while a remove walks it.
            Monitor.Enter(this);
            try
            {
                int cookie;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IBTPBAPApiEvents_SinkHelper helper = new _IBTPBAPApiEvents_SinkHelper();
                // Every subscription is a separate Advise, so each delegate gets its own cookie
                // even when the same event is subscribed more than once.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_StateChangeDelegate = pyDelegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

		[ComVisible(true)]
        public void add_PBAPReadPhonebookComplete(_IBTPBAPApiEvents_PBAPReadPhonebookCompleteEventHandler pyDelegate)
        {
            Monitor.Enter(this);
            try
            {
                int cookie;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // This helper has only its read-complete delegate set. The helper's other two
                // callbacks find null and do nothing, so this subscription hears only that event.
                _IBTPBAPApiEvents_SinkHelper helper = new _IBTPBAPApiEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_PBAPReadPhonebookCompleteDelegate = pyDelegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

		[ComVisible(true)]
        public void add_PhonebookStatusChange(_IBTPBAPApiEvents_PhonebookStatusChangeEventHandler pyDelegate)
        {
            Monitor.Enter(this);
            try
            {
                int cookie;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IBTPBAPApiEvents_SinkHelper helper = new _IBTPBAPApiEvents_SinkHelper();
                // Same pattern as the other adds. Only the status-change field is set, which lets
                // the matching remove find this helper by that field alone.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_PhonebookStatusChangeDelegate = pyDelegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

		[ComVisible(true)]
        public void Dispose()
        {
            // Runs the finalization logic directly, then suppresses the finalizer so that logic
            // does not run again later.
            this.Finalize();
            GC.SuppressFinalize(this);
        }

        private void Init()
        {
            IConnectionPoint point;
            // These 16 bytes form the interface ID used to ask the container for the right
            // connection point.
            Guid guid = new Guid(new byte[] { 
                0x72, 0x15, 0xe3, 50, 0x66, 0x4b, 0x3a, 0x48, 0x91, 0x22, 0xb0, 0x60, 0xd9, 0x22, 30, 0x56
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out point);
            this.m_ConnectionPoint = point;
            // The list is created together with the connection point, so the two are null or
            // non-null as a pair.
            this.m_aEventSinkHelpers = new ArrayList();
        }

		[ComVisible(true)]
        public void remove_StateChange(_IBTPBAPApiEvents_StateChangeEventHandler pyDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IBTPBAPApiEvents_SinkHelper helper = (_IBTPBAPApiEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            // Helpers added for the other two events have a null StateChange
                            // field, so the null check skips them without calling Equals.
                            if ((helper.m_StateChangeDelegate != null) && helper.m_StateChangeDelegate.Equals(pyDelegate))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The release happens only when the shared list held one helper of
                                // any type. For example, with one StateChange and one
                                // status-change helper, removing StateChange sees count 2 and
                                // keeps the point. Removing the other one afterwards sees count 1
                                // and releases it.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Stopping after the first match means one call removes one
                                // subscription. The index and count are stale after RemoveAt, so
                                // the loop must not continue.
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

		[ComVisible(true)]
        public void remove_PBAPReadPhonebookComplete(_IBTPBAPApiEvents_PBAPReadPhonebookCompleteEventHandler pyDelegate)
        {
            Monitor.Enter(this);
            try
            {
                // A remove before any add, or after everything was removed, finds a null list and
                // returns without error.
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IBTPBAPApiEvents_SinkHelper helper = (_IBTPBAPApiEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            // Helpers are matched by delegate equality, so passing a delegate that
                            // was never added leaves the list and connection point unchanged.
                            if ((helper.m_PBAPReadPhonebookCompleteDelegate != null) && helper.m_PBAPReadPhonebookCompleteDelegate.Equals(pyDelegate))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

		[ComVisible(true)]
        public void remove_PhonebookStatusChange(_IBTPBAPApiEvents_PhonebookStatusChangeEventHandler pyDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IBTPBAPApiEvents_SinkHelper helper = (_IBTPBAPApiEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            // Only helpers created by add_PhonebookStatusChange have this field
                            // set, so helpers for other events are skipped.
                            if ((helper.m_PhonebookStatusChangeDelegate != null) && helper.m_PhonebookStatusChangeDelegate.Equals(pyDelegate))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // When this was the last helper, releasing the connection point
                                // and nulling both fields makes the next add of any event call
                                // Init again.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
