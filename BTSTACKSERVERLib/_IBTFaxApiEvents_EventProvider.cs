/*
 * Lets managed handlers subscribe to the fax server's StateChange event over a COM connection
 * point. The provider keeps the container passed to its constructor and finds the connection point
 * only on the first add. It advises one _IBTFaxApiEvents_SinkHelper per handler and keeps those
 * helpers in a list so remove can find the matching cookie. When the last helper is removed it
 * releases the connection point and drops the list, so a later add looks the point up again.
 */
using System;
using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    internal sealed partial class _IBTFaxApiEvents_EventProvider : _IBTFaxApiEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // Fixed IID of the event interface whose connection point is looked up.
            Guid tmp = new Guid(new byte[] { 193, 78, 31, 99, 195, 187, 212, 17, 161, 251, 0, 144, 150, 2, 24, 203 });
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }


        [ComVisible(true)]
        public void add_StateChange(_IBTFaxApiEvents_StateChangeEventHandler handler)
        {
            try
            {
                // Locks on the provider, so adds and removes take turns on the list and the
                // connection point.
                System.Threading.Monitor.Enter(this);
                if (m_ConnectionPoint == null)
                    Init();
                _IBTFaxApiEvents_SinkHelper helper = new _IBTFaxApiEvents_SinkHelper();
                int cookie = 0;
                // The cookie returned by Advise is the only handle Unadvise accepts, so it is
                // stored on the helper kept in the list.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_StateChangeDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        [ComVisible(true)]
        public void remove_StateChange(_IBTFaxApiEvents_StateChangeEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers != null)
                {
                    // Count is read before RemoveAt, so a value of 1 means the list has just
                    // become empty.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IBTFaxApiEvents_SinkHelper helper = (_IBTFaxApiEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Delegate Equals compares target and method, so a newly built
                            // delegate from the same method and object matches.
                            if (helper.m_StateChangeDelegate != null && helper.m_StateChangeDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // Only the first match is removed; a handler added twice needs two
                                // removes.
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
        /// No COM call is made here; a container that is not an IConnectionPointContainer fails at
        /// this cast.
        /// </summary>
        public _IBTFaxApiEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        [ComVisible(true)]
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
