/*
 * Maps the .NET StateChange event onto a COM connection point obtained from the object passed to
 * the constructor. The first add calls Init to find the connection point. Each add advises a new
 * sink helper, and the helper keeps the delegate and the cookie needed later. A remove unadvises
 * the first helper whose delegate is equal to the one given. Once no helpers remain, the
 * connection point is released and the list is dropped. A lock on this instance guards both paths.
 */
namespace BTSTACKSERVERLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security.Permissions;
    using System.Threading;

    internal sealed partial class _IBTSPPApiEvents_EventProvider : _IBTSPPApiEvents_Event, IDisposable
    {
        /// <summary>
        /// Has one entry per active subscription. It is null whenever the connection point is null.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        private IConnectionPointContainer m_ConnectionPointContainer;

        public _IBTSPPApiEvents_EventProvider(object pyObj)
        {
            // The source object must implement IConnectionPointContainer, or this cast throws.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) pyObj;
        }

		[ComVisible(true)]
        public void add_StateChange(_IBTSPPApiEvents_StateChangeEventHandler pyDelegate)
        {
            // Add and remove both lock this instance, so the lazy Init and the list changes cannot
            // interleave.
            Monitor.Enter(this);
            try
            {
                int cookie;
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IBTSPPApiEvents_SinkHelper helper = new _IBTSPPApiEvents_SinkHelper();
                // If Advise throws, the finally block still releases the lock, and the helper is
                // never added to the list.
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
            // Calls the finalization logic itself, then suppresses the finalizer so that logic is
            // not repeated.
            this.Finalize();
            GC.SuppressFinalize(this);
        }

        private void Init()
        {
            IConnectionPoint point;
            // These 16 bytes form the interface ID of the event interface whose connection point
            // is looked up.
            Guid guid = new Guid(new byte[] { 
                0x24, 0x13, 0xba, 0xee, 0x6a, 0xb5, 0x38, 0x4a, 0x98, 0x20, 6, 0xed, 0x1a, 0x2a, 0x47, 0xd3
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

		[ComVisible(true)]
        public void remove_StateChange(_IBTSPPApiEvents_StateChangeEventHandler pyDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    // If the list is empty or null, nothing is removed and the call returns
                    // quietly.
                    if (0 < count)
                    {
                        do
                        {
                            _IBTSPPApiEvents_SinkHelper helper = (_IBTSPPApiEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_StateChangeDelegate != null) && helper.m_StateChangeDelegate.Equals(pyDelegate))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count holds the size before RemoveAt. A value of 1 means the
                                // list just became empty, so the connection point is released and
                                // the next add re-initialises.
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
