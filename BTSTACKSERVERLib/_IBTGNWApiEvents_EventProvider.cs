/*
 * Maps .NET event add/remove calls onto a COM connection point for the StateChange event. The
 * constructor keeps the source object as an IConnectionPointContainer. The first add calls Init,
 * which finds the connection point and creates the helper list. Each add registers a new sink
 * helper and records its cookie, and each remove unregisters the first helper holding an equal
 * delegate. When the last helper goes, the connection point is released and both fields return to
 * null, so a later add starts over with Init.
 */
namespace BTSTACKSERVERLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security.Permissions;
    using System.Threading;

    internal sealed partial class _IBTGNWApiEvents_EventProvider : _IBTGNWApiEvents_Event, IDisposable
    {
        /// <summary>
        /// Holds one sink helper per added delegate, in the order they were added. It is null
        /// before the first add and after the last removal.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        private IConnectionPointContainer m_ConnectionPointContainer;

        public _IBTGNWApiEvents_EventProvider(object pyObj)
        {
            // The cast throws InvalidCastException if the object is not a connection point
            // container.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) pyObj;
        }

		[ComVisible(true)]
        public void add_StateChange(_IBTGNWApiEvents_StateChangeEventHandler pyDelegate)
        {
            // Locking on this instance serialises add and remove, so Init runs once and the list
            // is never changed by two threads at the same time.
            Monitor.Enter(this);
            try
            {
                int cookie;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IBTGNWApiEvents_SinkHelper helper = new _IBTGNWApiEvents_SinkHelper();
                // Advise returns the cookie that Unadvise later needs. The delegate is stored
                // after this call, so a callback arriving in between sees null and is dropped.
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
        public void Dispose()
        {
            // Runs the finalization logic directly, then tells the GC to skip the finalizer so
            // that logic does not run a second time.
            this.Finalize();
            GC.SuppressFinalize(this);
        }

        private void Init()
        {
            IConnectionPoint point;
            // These 16 bytes form the interface ID of the outgoing interface whose connection
            // point is requested.
            Guid guid = new Guid(new byte[] { 
                0x18, 0xe5, 0x4a, 0xaf, 0x6d, 0xac, 0xca, 0x45, 0xbc, 0x26, 0xae, 0xf1, 0x36, 0x92, 0xcd, 0xcf
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

		[ComVisible(true)]
        public void remove_StateChange(_IBTGNWApiEvents_StateChangeEventHandler pyDelegate)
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
                            _IBTGNWApiEvents_SinkHelper helper = (_IBTGNWApiEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            // Matching uses delegate equality. If the same delegate was added
                            // twice, one remove drops only the first helper.
                            if ((helper.m_StateChangeDelegate != null) && helper.m_StateChangeDelegate.Equals(pyDelegate))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count was read before RemoveAt. For example, with count 1 the
                                // list is now empty and the point is released; with count 2 one
                                // helper remains and the point is kept.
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
