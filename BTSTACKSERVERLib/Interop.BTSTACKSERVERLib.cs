/*
 * Connects COM connection-point events to .NET delegates. Each event provider finds one connection
 * point on the container the first time a handler is added. Every added handler gets its own sink
 * helper, advised separately, and the returned cookie is kept so that removing the handler can
 * unadvise it. The helper list and the connection point are shared by all events of a provider and
 * guarded by lock(this). When the last helper of any event is removed, the connection point is
 * released and both fields are cleared, so a later add looks it up again. Sink helpers implement
 * the source interface and pass each callback to the delegate in the matching field, doing nothing
 * when that field is null.
 */
namespace BTSTACKSERVERLib
{
	#region Event provider interface

	internal sealed partial class _IBTOPPApiEvents_EventProvider : _IBTOPPApiEvents_Event, System.IDisposable
	{
		/// <summary>
		/// Set by the constructor and kept for the object's lifetime, so Init can look the
		/// connection point up again after the last handler was removed.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one helper per added handler, in the order they were added, across all events. It
		/// is null until the first add and again after the last remove, which is why every remove
		/// accessor checks it for null.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means "not subscribed": add accessors call Init when it is null, and remove
		/// accessors set it back to null after releasing it.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Callers hold the lock. If FindConnectionPoint fails, the HRESULT is thrown as an
		/// exception before either field is assigned, so m_ConnectionPoint stays null and the next
		/// add tries again.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pPoint = null;
			System.Guid g = new System.Guid("{4e0da662-800b-11d4-9a09-0001024873aa}");
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void add_OnPull(_IBTOPPApiEvents_OnPullEventHandler eh)
		{
			// Locking on the instance makes every add and remove on this provider run one at a
			// time, including the lazy Init and the shared list.
			lock (this)
			{
				// Runs on the first subscription, or on the first one after every handler was
				// removed.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				// Each handler gets its own helper and its own Advise. With one OnPull and one
				// OnPush handler there are two advised sinks, each holding only the delegate field
				// set for it.
				BTSTACKSERVERLib._IBTOPPApiEvents_SinkHelper sinkHelper = new BTSTACKSERVERLib._IBTOPPApiEvents_SinkHelper();
				int cookie = 0;
				// The cookie identifies this one advise. It is stored on the helper because
				// Unadvise needs it when the handler is removed.
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_OnPullDelegate = eh;
				// The list keeps the helper reachable and lets the remove accessor find it by its
				// delegate.
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void remove_OnPull(_IBTOPPApiEvents_OnPullEventHandler eh)
		{
			lock (this)
			{
				// Null when nothing was ever added or everything was already removed; removing
				// does nothing in that case, as it does for a handler that was never added.
				if (m_aEventSinkHelpers != null)
				{
					// Count is read once, before the loop. That works because the loop breaks
					// right after its only RemoveAt, so the indexes never shift under it.
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						_IBTOPPApiEvents_SinkHelper helper = (_IBTOPPApiEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Matching uses delegate equality, meaning the same target and method.
						// Only the first match is removed, so a handler added twice needs two
						// removes. Helpers made for other events have a null field here and are
						// skipped.
						if ((helper.m_OnPullDelegate != null) && helper.m_OnPullDelegate.Equals(eh))
						{
							// The helper leaves the list before Unadvise runs, so if Unadvise
							// throws, the helper is no longer tracked.
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							// helperCount is the size before removal and counts helpers of every
							// event, so 1 means the list is now empty. With helpers [A], removing
							// A releases the connection point; with [A, B], removing A leaves it
							// advised for B.
							if (helperCount == 1)
							{
								// ReleaseComObject drops the runtime callable wrapper's reference.
								// Clearing both fields afterwards makes the next add run Init
								// again.
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
		/// Follows the same subscription steps as add_OnPull, but the new helper carries the
		/// handler only in m_OnPushDelegate.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void add_OnPush(_IBTOPPApiEvents_OnPushEventHandler eh)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				BTSTACKSERVERLib._IBTOPPApiEvents_SinkHelper sinkHelper = new BTSTACKSERVERLib._IBTOPPApiEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_OnPushDelegate = eh;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Undoes one add_OnPush by finding the first helper whose m_OnPushDelegate equals eh and
		/// unadvising its cookie.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void remove_OnPush(_IBTOPPApiEvents_OnPushEventHandler eh)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						_IBTOPPApiEvents_SinkHelper helper = (_IBTOPPApiEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((helper.m_OnPushDelegate != null) && helper.m_OnPushDelegate.Equals(eh))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (helperCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
		/// Lazily runs Init under the lock, advises a fresh helper, and stores eh in
		/// m_OnExchangeDelegate.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void add_OnExchange(_IBTOPPApiEvents_OnExchangeEventHandler eh)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				BTSTACKSERVERLib._IBTOPPApiEvents_SinkHelper sinkHelper = new BTSTACKSERVERLib._IBTOPPApiEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_OnExchangeDelegate = eh;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Removes the first helper holding eh as m_OnExchangeDelegate. The connection point is
		/// released only if that helper was the last one of any event.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void remove_OnExchange(_IBTOPPApiEvents_OnExchangeEventHandler eh)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						_IBTOPPApiEvents_SinkHelper helper = (_IBTOPPApiEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((helper.m_OnExchangeDelegate != null) && helper.m_OnExchangeDelegate.Equals(eh))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (helperCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
		/// A progress handler gets its own advised sink, just like handlers for the other events,
		/// so there is one Advise per handler.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void add_OnProgress(_IBTOPPApiEvents_OnProgressEventHandler eh)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				BTSTACKSERVERLib._IBTOPPApiEvents_SinkHelper sinkHelper = new BTSTACKSERVERLib._IBTOPPApiEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_OnProgressDelegate = eh;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// If eh was never added for OnProgress, no helper matches and nothing changes.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void remove_OnProgress(_IBTOPPApiEvents_OnProgressEventHandler eh)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						_IBTOPPApiEvents_SinkHelper helper = (_IBTOPPApiEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((helper.m_OnProgressDelegate != null) && helper.m_OnProgressDelegate.Equals(eh))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (helperCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
		/// Stores the handler in m_OnAbortDelegate after Advise has returned the cookie.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void add_OnAbort(_IBTOPPApiEvents_OnAbortEventHandler eh)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				BTSTACKSERVERLib._IBTOPPApiEvents_SinkHelper sinkHelper = new BTSTACKSERVERLib._IBTOPPApiEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_OnAbortDelegate = eh;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// A helper added for OnAbort can be removed only through this accessor, because the match
		/// checks m_OnAbortDelegate alone.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void remove_OnAbort(_IBTOPPApiEvents_OnAbortEventHandler eh)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						_IBTOPPApiEvents_SinkHelper helper = (_IBTOPPApiEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((helper.m_OnAbortDelegate != null) && helper.m_OnAbortDelegate.Equals(eh))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (helperCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
		/// Follows the same lazy-Init, Advise and list-append steps, with the handler placed in
		/// m_OnOpenDelegate.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void add_OnOpen(_IBTOPPApiEvents_OnOpenEventHandler eh)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				BTSTACKSERVERLib._IBTOPPApiEvents_SinkHelper sinkHelper = new BTSTACKSERVERLib._IBTOPPApiEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_OnOpenDelegate = eh;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Looks for a match by m_OnOpenDelegate. After unadvising, it clears the shared fields
		/// only when the list held one helper before removal.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void remove_OnOpen(_IBTOPPApiEvents_OnOpenEventHandler eh)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						_IBTOPPApiEvents_SinkHelper helper = (_IBTOPPApiEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((helper.m_OnOpenDelegate != null) && helper.m_OnOpenDelegate.Equals(eh))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (helperCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
		/// Subscribes an OnClose handler through its own sink helper and cookie.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void add_OnClose(_IBTOPPApiEvents_OnCloseEventHandler eh)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				BTSTACKSERVERLib._IBTOPPApiEvents_SinkHelper sinkHelper = new BTSTACKSERVERLib._IBTOPPApiEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_OnCloseDelegate = eh;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Removes one OnClose subscription. Other OnClose handlers added with the same delegate
		/// stay advised.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void remove_OnClose(_IBTOPPApiEvents_OnCloseEventHandler eh)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						_IBTOPPApiEvents_SinkHelper helper = (_IBTOPPApiEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((helper.m_OnCloseDelegate != null) && helper.m_OnCloseDelegate.Equals(eh))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (helperCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
		/// Stores the handler in m_OnPushExDelegate. It is a separate field from m_OnPushDelegate,
		/// so an OnPush handler does not match here.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void add_OnPushEx(_IBTOPPApiEvents_OnPushExEventHandler eh)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				BTSTACKSERVERLib._IBTOPPApiEvents_SinkHelper sinkHelper = new BTSTACKSERVERLib._IBTOPPApiEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_OnPushExDelegate = eh;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// Matches only on m_OnPushExDelegate, so removing OnPushEx handlers leaves OnPush
		/// subscriptions alone.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void remove_OnPushEx(_IBTOPPApiEvents_OnPushExEventHandler eh)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						_IBTOPPApiEvents_SinkHelper helper = (_IBTOPPApiEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((helper.m_OnPushExDelegate != null) && helper.m_OnPushExDelegate.Equals(eh))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (helperCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
		/// Adds a handler for OnSlideShowModeChanged, the last of this provider's events, using the
		/// same per-handler Advise.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void add_OnSlideShowModeChanged(_IBTOPPApiEvents_OnSlideShowModeChangedEventHandler eh)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				BTSTACKSERVERLib._IBTOPPApiEvents_SinkHelper sinkHelper = new BTSTACKSERVERLib._IBTOPPApiEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_OnSlideShowModeChangedDelegate = eh;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		/// <summary>
		/// After this removal, if no helpers of any event remain, both m_ConnectionPoint and
		/// m_aEventSinkHelpers are null again.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void remove_OnSlideShowModeChanged(_IBTOPPApiEvents_OnSlideShowModeChangedEventHandler eh)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						_IBTOPPApiEvents_SinkHelper helper = (_IBTOPPApiEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((helper.m_OnSlideShowModeChangedDelegate != null) && helper.m_OnSlideShowModeChangedDelegate.Equals(eh))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (helperCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
		/// Only casts and stores the container; no COM call happens until the first add. The cast
		/// throws InvalidCastException if container does not implement IConnectionPointContainer.
		/// </summary>
		public _IBTOPPApiEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
		}
		/// <summary>
		/// Calls this object's Finalize and then tells the GC not to run the finalizer for it
		/// again.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void Dispose()
		{
			Finalize();
			System.GC.SuppressFinalize(this);
		}
	}
	#endregion
	#region Event provider interface

	internal sealed partial class _IBTHidApiEvents_EventProvider : _IBTHidApiEvents_Event, System.IDisposable
	{
		/// <summary>
		/// Same role as in the provider above, but this provider exposes a single event through its
		/// own connection-point GUID.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Uses the same lookup-and-reset steps as the other provider's Init, so the connection
		/// point stays null if FindConnectionPoint throws.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pPoint = null;
			System.Guid g = new System.Guid("{811b402d-5fca-4ad1-8ce3-af0f577e549e}");
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void add_StateChanged(_IBTHidApiEvents_StateChangedEventHandler eh)
		{
			// Serializes this provider's subscription changes and its lazy Init.
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				// Each StateChanged handler gets a separate _IBTHidApiEvents_SinkHelper, so the
				// source calls every one of them when it raises StateChanged.
				BTSTACKSERVERLib._IBTHidApiEvents_SinkHelper sinkHelper = new BTSTACKSERVERLib._IBTHidApiEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_StateChangedDelegate = eh;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void remove_StateChanged(_IBTHidApiEvents_StateChangedEventHandler eh)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					// With a single event here, helperCount is simply the number of StateChanged
					// handlers currently subscribed.
					int helperCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < helperCount; i++)
					{
						_IBTHidApiEvents_SinkHelper helper = (_IBTHidApiEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((helper.m_StateChangedDelegate != null) && helper.m_StateChangedDelegate.Equals(eh))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (helperCount == 1)
							{
								// Runs once the last StateChanged handler is removed; a later add
								// calls Init again.
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
		/// Stores the container without contacting the COM object.
		/// </summary>
		public _IBTHidApiEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
		}
		/// <summary>
		/// Calls Finalize, then suppresses finalization for this instance.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void Dispose()
		{
			Finalize();
			System.GC.SuppressFinalize(this);
		}
	}
	#endregion
	#region Delegate implementation

	/// <summary>
	/// ClassInterfaceType.None makes COM see only the implemented event interface, and FHidden
	/// marks the class as hidden in type-library listings. The internal constructor limits creation
	/// to this assembly.
	/// </summary>
	[global::System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[global::System.Runtime.InteropServices.ComVisible(true)]
	public sealed class _IBTHidApiEvents_SinkHelper : BTSTACKSERVERLib._IBTHidApiEvents
	{
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public BTSTACKSERVERLib._IBTHidApiEvents_StateChangedEventHandler m_StateChangedDelegate;
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public int m_dwCookie;
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void StateChanged(object device, int state, int result)
		{
			if (m_StateChangedDelegate != null) m_StateChangedDelegate(device, state, result);
		}
		/// <summary>
		/// These assignments set the same values the fields have by default.
		/// </summary>
		internal _IBTHidApiEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_StateChangedDelegate = null;
		}
	}
	#endregion
	#region Delegate implementation

	/// <summary>
	/// Implements three callbacks, each sent to its own delegate field. A field left null turns
	/// that callback into a no-op, so one helper can serve any subset of the three events.
	/// </summary>
	[global::System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[global::System.Runtime.InteropServices.ComVisible(true)]
	public sealed class _IBTPBAPApiEvents_SinkHelper : BTSTACKSERVERLib._IBTPBAPApiEvents
	{
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public BTSTACKSERVERLib._IBTPBAPApiEvents_StateChangeEventHandler m_StateChangeDelegate;
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public BTSTACKSERVERLib._IBTPBAPApiEvents_PBAPReadPhonebookCompleteEventHandler m_PBAPReadPhonebookCompleteDelegate;
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public BTSTACKSERVERLib._IBTPBAPApiEvents_PhonebookStatusChangeEventHandler m_PhonebookStatusChangeDelegate;
		/// <summary>
		/// Starts at 0 and is meant to hold the cookie from Advise, which Unadvise needs.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public int m_dwCookie;
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void StateChange(object first, object second, object third, int state, int result)
		{
			if (m_StateChangeDelegate != null) m_StateChangeDelegate(first, second, third, state, result);
		}
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void PBAPReadPhonebookComplete(int result, string phonebook, string data, int count)
		{
			if (m_PBAPReadPhonebookCompleteDelegate != null) m_PBAPReadPhonebookCompleteDelegate(result, phonebook, data, count);
		}
		[global::System.Runtime.InteropServices.ComVisible(true)]
		public void PhonebookStatusChange(int phonebook, int status, int count)
		{
			if (m_PhonebookStatusChangeDelegate != null) m_PhonebookStatusChangeDelegate(phonebook, status, count);
		}
		/// <summary>
		/// Resets the cookie and all three delegates to their default values, so a new helper
		/// forwards nothing until a field is assigned.
		/// </summary>
		internal _IBTPBAPApiEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_StateChangeDelegate = null;
			m_PBAPReadPhonebookCompleteDelegate = null;
			m_PhonebookStatusChangeDelegate = null;
		}
	}
	#endregion
}
