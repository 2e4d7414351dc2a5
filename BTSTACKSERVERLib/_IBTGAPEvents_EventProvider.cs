/*
 * Bridges managed event handlers to a COM connection point for the _IBTGAPEvents source. Each add_
 * method creates a sink helper, registers it with Advise and stores it with its cookie. Each
 * remove_ method finds the matching sink, calls Unadvise and drops it. Init looks up the
 * connection point on the first subscription, and it is released when the last sink goes away, so
 * the next add looks it up again. Every event shares all three fields, which are only touched
 * under lock (this).
 */
namespace BTSTACKSERVERLib {
    using System;
    using System.Runtime.InteropServices;

	internal sealed partial class _IBTGAPEvents_EventProvider : _IBTGAPEvents_Event, IDisposable {
		/// <summary>
		/// Set by the constructor and kept for the object's life, so Init can run again after the
		/// connection point has been released.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink per subscribed handler across all events; it is null before the first add
		/// and after the last remove.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means no subscription is active; the add_ methods use that as the signal to call
		/// Init.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		
		/// <summary>
		/// Must run under the lock with m_ConnectionPointContainer set. It replaces both the
		/// connection point and the sink list, so calling it while sinks are registered would lose
		/// their cookies.
		/// </summary>
		private void Init() {
			// 
			// Find the connection point.
			// 
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
			// Interface ID passed to FindConnectionPoint to select the outgoing interface this
			// provider listens to.
			Guid tmpGUID = new Guid(0x7FBB43FF,0x548E,0x4A6E,0xA4,0x45,0x15,0xBC,0xA2,0x91,0xEC,0x31);
			m_ConnectionPointContainer.FindConnectionPoint( ref tmpGUID, out tempConnectionPoint );
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;

			// The list is created together with the connection point, which keeps the rule that
			// both are null or both are set.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		[ComVisible(true)]
		public void add_DiscoveryEvent(_IBTGAPEvents_DiscoveryEventEventHandler handler) {
			// The lock makes the null check, Init and the list update one step, so two threads
			// adding at once cannot both run Init.
			lock (this) {
				if (m_ConnectionPoint == null)
					Init();

				_IBTGAPEvents_SinkHelper sinkHelper = new _IBTGAPEvents_SinkHelper();
				int cookie = 0;
				// Advise runs before the sink is stored; if it throws, nothing is added and the
				// list stays as it was.
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				// Only this event's delegate field is set here, and remove_DiscoveryEvent matches
				// on that same field.
				sinkHelper.m_DiscoveryEventDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		[ComVisible(true)]
		public void remove_DiscoveryEvent(_IBTGAPEvents_DiscoveryEventEventHandler handler) {
			lock (this) {
				// A null list means nothing is subscribed, so removing then does nothing.
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					// Only the first sink whose delegate equals handler is removed; a handler
					// added twice needs two removes.
					for (int i = 0; i < count; i++) {
						_IBTGAPEvents_SinkHelper sinkHelper = (_IBTGAPEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_DiscoveryEventDelegate != null && sinkHelper.m_DiscoveryEventDelegate.Equals(handler)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// count was read before RemoveAt, so a value of 1 means the list is
							// now empty. For example, with two sinks registered, count is 2 and
							// the connection point is kept.
							if (count == 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// Leaving right after RemoveAt stops the loop from indexing past the
							// shortened list with the old count.
							break;
						}
					}
				}
			}
		}

		[ComVisible(true)]
		public void add_DeviceFound(_IBTGAPEvents_DeviceFoundEventHandler handler) {
			lock (this) {
				if (m_ConnectionPoint == null)
					Init();

				_IBTGAPEvents_SinkHelper sinkHelper = new _IBTGAPEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_DeviceFoundDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		[ComVisible(true)]
		public void remove_DeviceFound(_IBTGAPEvents_DeviceFoundEventHandler handler) {
			lock (this) {
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++) {
						_IBTGAPEvents_SinkHelper sinkHelper = (_IBTGAPEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_DeviceFoundDelegate != null && sinkHelper.m_DeviceFoundDelegate.Equals(handler)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// Sinks of every event count toward the list. With one DiscoveryEvent
							// sink still registered, removing the last DeviceFound handler
							// releases nothing.
							if (count == 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}

		[ComVisible(true)]
		public void add_DeviceLost(_IBTGAPEvents_DeviceLostEventHandler handler) {
			lock (this) {
				if (m_ConnectionPoint == null)
					Init();

				_IBTGAPEvents_SinkHelper sinkHelper = new _IBTGAPEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_DeviceLostDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		[ComVisible(true)]
		public void remove_DeviceLost(_IBTGAPEvents_DeviceLostEventHandler handler) {
			lock (this) {
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++) {
						_IBTGAPEvents_SinkHelper sinkHelper = (_IBTGAPEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_DeviceLostDelegate != null && sinkHelper.m_DeviceLostDelegate.Equals(handler)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}

		[ComVisible(true)]
		public void add_DeviceFoundNoFilters(_IBTGAPEvents_DeviceFoundNoFiltersEventHandler handler) {
			lock (this) {
				if (m_ConnectionPoint == null)
					Init();

				_IBTGAPEvents_SinkHelper sinkHelper = new _IBTGAPEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_DeviceFoundNoFiltersDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		[ComVisible(true)]
		public void remove_DeviceFoundNoFilters(_IBTGAPEvents_DeviceFoundNoFiltersEventHandler handler) {
			lock (this) {
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++) {
						_IBTGAPEvents_SinkHelper sinkHelper = (_IBTGAPEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_DeviceFoundNoFiltersDelegate != null && sinkHelper.m_DeviceFoundNoFiltersDelegate.Equals(handler)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}

		[ComVisible(true)]
		public void add_InquiryComplete(_IBTGAPEvents_InquiryCompleteEventHandler handler) {
			lock (this) {
				if (m_ConnectionPoint == null)
					Init();

				_IBTGAPEvents_SinkHelper sinkHelper = new _IBTGAPEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_InquiryCompleteDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		[ComVisible(true)]
		public void remove_InquiryComplete(_IBTGAPEvents_InquiryCompleteEventHandler handler) {
			lock (this) {
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++) {
						_IBTGAPEvents_SinkHelper sinkHelper = (_IBTGAPEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_InquiryCompleteDelegate != null && sinkHelper.m_InquiryCompleteDelegate.Equals(handler)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}

		[ComVisible(true)]
		public void add_LocalServiceStateChange(_IBTGAPEvents_LocalServiceStateChangeEventHandler handler) {
			lock (this) {
				if (m_ConnectionPoint == null)
					Init();

				_IBTGAPEvents_SinkHelper sinkHelper = new _IBTGAPEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_LocalServiceStateChangeDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		[ComVisible(true)]
		public void remove_LocalServiceStateChange(_IBTGAPEvents_LocalServiceStateChangeEventHandler handler) {
			lock (this) {
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++) {
						_IBTGAPEvents_SinkHelper sinkHelper = (_IBTGAPEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_LocalServiceStateChangeDelegate != null && sinkHelper.m_LocalServiceStateChangeDelegate.Equals(handler)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
	
		/// <summary>
		/// Only stores the container, so no COM call is made until the first handler is added. The
		/// cast throws InvalidCastException if container does not implement
		/// IConnectionPointContainer.
		/// </summary>
		public _IBTGAPEvents_EventProvider(object container) {
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
		}

		[ComVisible(true)]
		public void Dispose() {
			// Invokes the non-public Finalize found by reflection on this type, then suppresses
			// finalization so the GC does not run it a second time.
			typeof(_IBTGAPEvents_EventProvider).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
