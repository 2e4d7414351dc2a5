/*
 * Lets .NET code subscribe to and unsubscribe from three COM events of an object that exposes
 * connection points. Each add_ method creates a new sink helper, connects it with Advise, stores
 * the returned cookie and the handler in it, and keeps the sink in a list. Each remove_ method
 * finds the first sink holding an equal handler, disconnects it with Unadvise and drops it. The
 * connection point is looked up on the first add and released when the last sink is removed, so
 * the cycle can repeat. Every add and remove locks on the instance.
 */
namespace BTSTACKSERVERLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _IBTMApiEvents_EventProvider : _IBTMApiEvents_Event, IDisposable
    {
        /// <summary>
        /// Holds one sink per added handler, in the order they were added; it is null before the
        /// first add and again after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected yet; the add_ methods use it to decide whether Init must run.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        private IConnectionPointContainer m_ConnectionPointContainer;

        [ComVisible(true)]
        public void add_ConfigurationReset(_IBTMApiEvents_ConfigurationResetEventHandler theEvent)
        {
            // Locks on the instance so that concurrent adds and removes cannot interleave their
            // list changes and their Advise/Unadvise calls.
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    // This is the first subscription, or the first after everything was removed:
                    // find the connection point and start a fresh sink list.
                    this.Init();
                }
                // A new sink is made for every handler, even one that was added before, so each
                // subscription has its own cookie and is called separately by the COM source.
                _IBTMApiEvents_SinkHelper sink = new _IBTMApiEvents_SinkHelper();
                int cookie = 0;
                // Advise connects the sink; if it throws, the sink is never added to the list, and
                // the finally block still releases the lock.
                this.m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_ConfigurationResetDelegate = theEvent;
                this.m_aEventSinkHelpers.Add(sink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        [ComVisible(true)]
        public void add_DeviceReset(_IBTMApiEvents_DeviceResetEventHandler theEvent)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IBTMApiEvents_SinkHelper sink = new _IBTMApiEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_DeviceResetDelegate = theEvent;
                this.m_aEventSinkHelpers.Add(sink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        [ComVisible(true)]
        public void add_DeviceStatus(_IBTMApiEvents_DeviceStatusEventHandler theEvent)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IBTMApiEvents_SinkHelper sink = new _IBTMApiEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_DeviceStatusDelegate = theEvent;
                this.m_aEventSinkHelpers.Add(sink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        [ComVisible(true)]
        public void Dispose()
        {
            // Runs the instance's Finalize method through reflection, then tells the garbage
            // collector not to run finalization again for this object.
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        private void Init()
        {
            IConnectionPoint tmp;
            // Interface id of the event interface, built from 16 raw bytes in the order the
            // Guid(byte[]) constructor expects.
            Guid eventsGUID = new Guid(new byte[] { 
                0x92, 0xca, 5, 0x59, 0x87, 0x5e, 0xd4, 0x11, 0x98, 0xec, 0, 0x60, 8, 0xbf, 0x43, 12
             });
            // The connection point found here is the one every later Advise and Unadvise call goes
            // through.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGUID, out tmp);
            this.m_ConnectionPoint = (IConnectionPoint)tmp;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        [ComVisible(true)]
        public void remove_ConfigurationReset(_IBTMApiEvents_ConfigurationResetEventHandler theEvent)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list means nothing is subscribed, so the call does nothing; the same
                // happens when no sink holds an equal handler.
                if (this.m_aEventSinkHelpers != null)
                {
                    int numEventSinks = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < numEventSinks; i++)
                    {
                        _IBTMApiEvents_SinkHelper sink = (_IBTMApiEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Delegate Equals compares target and method, so a different delegate
                        // instance wrapping the same method on the same object still matches. Only
                        // the first match is removed, so a handler added twice needs two removes.
                        if ((sink.m_ConfigurationResetDelegate != null) && sink.m_ConfigurationResetDelegate.Equals(theEvent))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            // numEventSinks is the count from before RemoveAt, so a value of 1
                            // means the list is now empty. For example, one sink added and then
                            // removed gives 1 here, so the connection point is released and both
                            // fields go back to null for the next add to rebuild.
                            if (numEventSinks <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Returning right after RemoveAt keeps the loop from reading past the
                            // end of the shortened list.
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        [ComVisible(true)]
        public void remove_DeviceReset(_IBTMApiEvents_DeviceResetEventHandler theEvent)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int numEventSinks = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < numEventSinks; i++)
                    {
                        _IBTMApiEvents_SinkHelper sink = (_IBTMApiEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((sink.m_DeviceResetDelegate != null) && sink.m_DeviceResetDelegate.Equals(theEvent))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if (numEventSinks <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        [ComVisible(true)]
        public void remove_DeviceStatus(_IBTMApiEvents_DeviceStatusEventHandler theEvent)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int numEventSinks = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < numEventSinks; i++)
                    {
                        _IBTMApiEvents_SinkHelper sink = (_IBTMApiEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((sink.m_DeviceStatusDelegate != null) && sink.m_DeviceStatusDelegate.Equals(theEvent))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if (numEventSinks <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only stores the container; the cast throws InvalidCastException if the object does not
        /// implement IConnectionPointContainer. No connection is made until the first add.
        /// </summary>
        public _IBTMApiEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }
    }
}
