/*
 * Bridges COM connection-point events to .NET delegates for four event interfaces,
 * _IBTLAPApiEvents, _IBTHSPApiEvents, _IBTSYNCApiEvents and _IBTVDPApiEvents. Each interface has a
 * sink helper that implements it and forwards each COM callback to a stored delegate, and an event
 * provider that manages subscriptions. Each add_X call lazily finds the connection point on the
 * wrapped IConnectionPointContainer, creates a new helper, advises it and keeps its cookie in a
 * list. A matching remove_X call finds the helper by delegate equality and unadvises it by that
 * cookie. When the last helper goes, the provider releases the connection point and drops the
 * list, so the next add starts from scratch.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;

namespace BTSTACKSERVERLib
{

	/// <summary>
	/// Receives the COM event calls for one subscription. ClassInterfaceType.None exposes only the
	/// implemented event interface to COM, and FHidden keeps the type out of type-library browsers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(true)]
	public sealed class _IBTLAPApiEvents_SinkHelper: _IBTLAPApiEvents
	{
        /// <summary>
        /// Handler set by the provider's add_StateChange. While it is null, incoming StateChange
        /// calls are ignored.
        /// </summary>
        [ComVisible(true)]
        public _IBTLAPApiEvents_StateChangeEventHandler m_StateChangeDelegate;

        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this helper. The provider passes it back
        /// to Unadvise to disconnect exactly this sink.
        /// </summary>
        [ComVisible(true)]
        public int m_dwCookie;

		
		/// <summary>
		/// Called by the COM source and passed straight on to the delegate with the same six
		/// arguments. With no delegate the call is a no-op rather than an error.
		/// </summary>
		[ComVisible(true)]
		public void StateChange(System.Object address, System.Object name, System.Object deviceClass, System.Object serviceName, System.Int16 port, System.UInt32 state)
		{
			if (m_StateChangeDelegate != null)
			{
				m_StateChangeDelegate(address, name, deviceClass, serviceName, port, state);
				return;
			}
		}

		/// <summary>
		/// Internal, so only the provider in this assembly creates helpers. The cookie stays 0
		/// until Advise supplies a real one.
		/// </summary>
		internal _IBTLAPApiEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_StateChangeDelegate = null;
		}
	}
	
	internal sealed partial class _IBTLAPApiEvents_EventProvider: _IBTLAPApiEvents_Event, IDisposable
	{
		/// <summary>
		/// COM object passed to the constructor. Init queries it for the connection point.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// One entry per successful add, in subscription order. It is null both before the first
        /// add and after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means "not connected". Both add (to trigger Init) and remove (to reset) rely on
        /// this.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		
		/// <summary>
		/// Looks up the connection point for the event interface IID and starts an empty helper
		/// list. It runs only under the lock, from an add when no connection point is held.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
			// IID of the outgoing event interface whose connection point is requested.
			Guid g = new Guid("c6bf0722-0cf0-4cad-a9f2-178be3eca974");
			m_ConnectionPointContainer.FindConnectionPoint( ref g, out tmp);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tmp);
			m_aEventSinkHelpers = new ArrayList();
		}

		
        /// <summary>
        /// Subscribes one handler. Adding the same delegate twice creates two helpers with two
        /// cookies, so it is raised twice per event.
        /// </summary>
        [ComVisible(true)]
        public void add_StateChange(_IBTLAPApiEvents_StateChangeEventHandler eh)
		{
			// Locks on the provider instance, so add and remove calls never interleave on the
			// shared list and connection point.
			Monitor.Enter(this);
			try
			{
				// Connects lazily on the first subscription, or again after the last one was
				// removed.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				
				_IBTLAPApiEvents_SinkHelper helper = new _IBTLAPApiEvents_SinkHelper();
				
				int cookie = 0;
				// If Advise throws, the helper is never added to the list, and the finally block
				// still releases the lock. Until the delegate is set on the next lines, an early
				// callback reaches a null delegate and is dropped.
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_StateChangeDelegate = eh;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		
        /// <summary>
        /// Unsubscribes one handler. Only the first helper, in list order, whose delegate equals eh
        /// is removed. A handler that was never added leaves everything unchanged.
        /// </summary>
        [ComVisible(true)]
        public void remove_StateChange(_IBTLAPApiEvents_StateChangeEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				// A null list means nothing is connected, so there is nothing to remove and no
				// connection point to touch.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				// Guards the do-while, which would otherwise read index 0 of an empty list.
				if (0 >= count)
				{
					return ;
				}
				
				do
				{
					_IBTLAPApiEvents_SinkHelper helper = (_IBTLAPApiEvents_SinkHelper) (m_aEventSinkHelpers[index]);
					// Delegate.Equals compares target and method, so a newly built delegate for
					// the same method and object still matches.
					if ((helper.m_StateChangeDelegate != null) && (helper.m_StateChangeDelegate.Equals((object) eh)))
					{
						// RemoveAt is safe here because the loop breaks right after, so the
						// shifted indices are never read.
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						// count was taken before RemoveAt, so count <= 1 means the list is now
						// empty. For example, with count 3 and a match at index 1, two helpers
						// remain and the connection point is kept. With count 1 it is released and
						// both fields reset to null.
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					// No match at this index, so move on. Once index reaches count, the loop ends
					// and the method returns without change.
					index = index + 1;
				}
				while (index < count);
				return ;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		//  Construction
		public _IBTLAPApiEvents_EventProvider(System.Object connectionPointContainer)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) connectionPointContainer;
		}

		/// <summary>
		/// Runs the finalization logic on demand, then calls SuppressFinalize so the garbage
		/// collector does not finalize this object a second time.
		/// </summary>
		[ComVisible(true)]
		public void Dispose() 
		{
			Finalize();
			System.GC.SuppressFinalize(this);
		}
	}
	
	/// <summary>
	/// Sink for _IBTHSPApiEvents. COM delivers all four callbacks to every advised helper, but each
	/// helper carries only the single delegate set by the add method that created it. The other
	/// three callbacks fall through as no-ops.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(true)]
	public sealed class _IBTHSPApiEvents_SinkHelper: _IBTHSPApiEvents
	{
        /// <summary>
        /// Set only by add_StateChange. Helpers created for other events leave it null.
        /// </summary>
        [ComVisible(true)]
        public _IBTHSPApiEvents_StateChangeEventHandler m_StateChangeDelegate;

        /// <summary>
        /// Set only by add_ConnectRequest.
        /// </summary>
        [ComVisible(true)]
        public _IBTHSPApiEvents_ConnectRequestEventHandler m_ConnectRequestDelegate;

        /// <summary>
        /// Set only by add_CallStatusChange.
        /// </summary>
        [ComVisible(true)]
        public _IBTHSPApiEvents_CallStatusChangeEventHandler m_CallStatusChangeDelegate;

        /// <summary>
        /// Set only by add_PhoneStatusChange.
        /// </summary>
        [ComVisible(true)]
        public _IBTHSPApiEvents_PhoneStatusChangeEventHandler m_PhoneStatusChangeDelegate;

        /// <summary>
        /// Advise cookie that identifies this helper's own connection.
        /// </summary>
        [ComVisible(true)]
        public int m_dwCookie;

        
		
		/// <summary>
		/// Forwards a state change with its five arguments when this helper was made for
		/// StateChange.
		/// </summary>
		[ComVisible(true)]
		public void StateChange(System.Object address, System.Object name, System.Object deviceClass, System.Int32 state, System.Int32 reason)
		{
			if (m_StateChangeDelegate != null)
			{
				m_StateChangeDelegate(address, name, deviceClass, state, reason);
				return;
			}
		}

		
		/// <summary>
		/// Forwards a connect request when this helper was made for ConnectRequest.
		/// </summary>
		[ComVisible(true)]
		public void ConnectRequest(System.Object address, System.Object name, System.Object deviceClass, System.Int32 handle)
		{
			if (m_ConnectRequestDelegate != null)
			{
				m_ConnectRequestDelegate(address, name, deviceClass, handle);
				return;
			}
		}

		
		/// <summary>
		/// Forwards a call status update when this helper was made for CallStatusChange.
		/// </summary>
		[ComVisible(true)]
		public void CallStatusChange(System.Int32 callId, System.Int32 status, System.Int32 direction, System.Int32 mode)
		{
			if (m_CallStatusChangeDelegate != null)
			{
				m_CallStatusChangeDelegate(callId, status, direction, mode);
				return;
			}
		}

		
		/// <summary>
		/// Forwards a phone status update, including its string argument, when this helper was made
		/// for PhoneStatusChange.
		/// </summary>
		[ComVisible(true)]
		public void PhoneStatusChange(System.Int32 indicator, System.Int32 value, System.Int32 extra, System.String text)
		{
			if (m_PhoneStatusChangeDelegate != null)
			{
				m_PhoneStatusChangeDelegate(indicator, value, extra, text);
				return;
			}
		}

		
		/// <summary>
		/// Starts with every delegate null. The provider then sets exactly one of them.
		/// </summary>
		internal _IBTHSPApiEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_StateChangeDelegate = null;
			m_ConnectRequestDelegate = null;
			m_CallStatusChangeDelegate = null;
			m_PhoneStatusChangeDelegate = null;
		}
	}
	
	internal sealed partial class _IBTHSPApiEvents_EventProvider: _IBTHSPApiEvents_Event, IDisposable
	{
		/// <summary>
		/// Shared by all four event kinds of this provider.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Helpers of all four kinds sit in this single list. A remove_X scans it and matches only
        /// on its own kind's delegate field.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// One connection point serves every event kind, because all four callbacks belong to the
        /// same event interface.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		
		/// <summary>
		/// Same lazy setup as the other providers, using this interface's IID.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
			// IID of _IBTHSPApiEvents' outgoing interface.
			Guid g = new Guid("52bc8164-14db-47ef-a8e5-3f48d2f2cb7b");
			m_ConnectionPointContainer.FindConnectionPoint( ref g, out tmp);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tmp);
			m_aEventSinkHelpers = new ArrayList();
		}

		
        /// <summary>
        /// Adds a StateChange subscription, connecting first if no connection point is held.
        /// </summary>
        [ComVisible(true)]
        public void add_StateChange(_IBTHSPApiEvents_StateChangeEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				
				_IBTHSPApiEvents_SinkHelper helper = new _IBTHSPApiEvents_SinkHelper();
				
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_StateChangeDelegate = eh;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		
        /// <summary>
        /// Because the list is shared, the release check counts helpers of every kind. With one
        /// StateChange and one ConnectRequest helper (count 2), removing the StateChange one keeps
        /// the connection point.
        /// </summary>
        [ComVisible(true)]
        public void remove_StateChange(_IBTHSPApiEvents_StateChangeEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
				{
					return ;
				}
				
				do
				{
					_IBTHSPApiEvents_SinkHelper helper = (_IBTHSPApiEvents_SinkHelper) (m_aEventSinkHelpers[index]);
					if ((helper.m_StateChangeDelegate != null) && (helper.m_StateChangeDelegate.Equals((object) eh)))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					index = index + 1;
				}
				while (index < count);
				return ;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		
        /// <summary>
        /// Adds a ConnectRequest subscription with its own helper and cookie.
        /// </summary>
        [ComVisible(true)]
        public void add_ConnectRequest(_IBTHSPApiEvents_ConnectRequestEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				
				_IBTHSPApiEvents_SinkHelper helper = new _IBTHSPApiEvents_SinkHelper();
				
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_ConnectRequestDelegate = eh;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		
        /// <summary>
        /// Removes the first ConnectRequest helper whose delegate equals eh.
        /// </summary>
        [ComVisible(true)]
        public void remove_ConnectRequest(_IBTHSPApiEvents_ConnectRequestEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
				{
					return ;
				}
				
				do
				{
					_IBTHSPApiEvents_SinkHelper helper = (_IBTHSPApiEvents_SinkHelper) (m_aEventSinkHelpers[index]);
					// The null check skips helpers of other kinds, whose ConnectRequest delegate
					// is null.
					if ((helper.m_ConnectRequestDelegate != null) && (helper.m_ConnectRequestDelegate.Equals((object) eh)))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					index = index + 1;
				}
				while (index < count);
				return ;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		
        /// <summary>
        /// Adds a CallStatusChange subscription.
        /// </summary>
        [ComVisible(true)]
        public void add_CallStatusChange(_IBTHSPApiEvents_CallStatusChangeEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				
				_IBTHSPApiEvents_SinkHelper helper = new _IBTHSPApiEvents_SinkHelper();
				
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_CallStatusChangeDelegate = eh;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		
        /// <summary>
        /// Removes the first CallStatusChange helper whose delegate equals eh.
        /// </summary>
        [ComVisible(true)]
        public void remove_CallStatusChange(_IBTHSPApiEvents_CallStatusChangeEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
				{
					return ;
				}
				
				do
				{
					_IBTHSPApiEvents_SinkHelper helper = (_IBTHSPApiEvents_SinkHelper) (m_aEventSinkHelpers[index]);
					if ((helper.m_CallStatusChangeDelegate != null) && (helper.m_CallStatusChangeDelegate.Equals((object) eh)))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					index = index + 1;
				}
				while (index < count);
				return ;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		
        /// <summary>
        /// Adds a PhoneStatusChange subscription.
        /// </summary>
        [ComVisible(true)]
        public void add_PhoneStatusChange(_IBTHSPApiEvents_PhoneStatusChangeEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				
				_IBTHSPApiEvents_SinkHelper helper = new _IBTHSPApiEvents_SinkHelper();
				
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_PhoneStatusChangeDelegate = eh;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		
        /// <summary>
        /// Removes the first PhoneStatusChange helper whose delegate equals eh.
        /// </summary>
        [ComVisible(true)]
        public void remove_PhoneStatusChange(_IBTHSPApiEvents_PhoneStatusChangeEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
				{
					return ;
				}
				
				do
				{
					_IBTHSPApiEvents_SinkHelper helper = (_IBTHSPApiEvents_SinkHelper) (m_aEventSinkHelpers[index]);
					if ((helper.m_PhoneStatusChangeDelegate != null) && (helper.m_PhoneStatusChangeDelegate.Equals((object) eh)))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						// As with the other events, only an empty list releases the connection
						// point. A later add of any kind then calls Init again.
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					index = index + 1;
				}
				while (index < count);
				return ;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		//  Construction
		public _IBTHSPApiEvents_EventProvider(System.Object connectionPointContainer)
		{
			// The cast throws InvalidCastException at construction if the object is not a
			// connection-point container, rather than failing at the first add.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) connectionPointContainer;
		}

		/// <summary>
		/// Same dispose pattern as the other providers.
		/// </summary>
		[ComVisible(true)]
		public void Dispose() 
		{
			Finalize();
			System.GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink for _IBTSYNCApiEvents, with one delegate slot per callback. As in the other helpers,
	/// only the slot set by the creating add method is ever non-null.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(true)]
	public sealed class _IBTSYNCApiEvents_SinkHelper: _IBTSYNCApiEvents
	{
        /// <summary>
        /// Set only by add_OnSynchronize.
        /// </summary>
        [ComVisible(true)]
        public _IBTSYNCApiEvents_OnSynchronizeEventHandler m_OnSynchronizeDelegate;

        /// <summary>
        /// Set only by add_OnProgress.
        /// </summary>
        [ComVisible(true)]
        public _IBTSYNCApiEvents_OnProgressEventHandler m_OnProgressDelegate;

        /// <summary>
        /// Set only by add_OnAbort.
        /// </summary>
        [ComVisible(true)]
        public _IBTSYNCApiEvents_OnAbortEventHandler m_OnAbortDelegate;

        /// <summary>
        /// Set only by add_OnObject.
        /// </summary>
        [ComVisible(true)]
        public _IBTSYNCApiEvents_OnObjectEventHandler m_OnObjectDelegate;

        /// <summary>
        /// Advise cookie for this helper.
        /// </summary>
        [ComVisible(true)]
        public int m_dwCookie;

        

		
		
		/// <summary>
		/// Passes the data object and status on unchanged.
		/// </summary>
		[ComVisible(true)]
		public void OnSynchronize(System.Object data, System.Int32 status)
		{
			if (m_OnSynchronizeDelegate != null)
			{
				m_OnSynchronizeDelegate(data, status);
				return;
			}
		}

		
		/// <summary>
		/// Passes the progress values (current, total, step, stage) on as received. No range checks
		/// are made here.
		/// </summary>
		[ComVisible(true)]
		public void OnProgress(System.Object data, System.Int32 current, System.Int32 total, System.Int32 step, System.Int32 stage)
		{
			if (m_OnProgressDelegate != null)
			{
				m_OnProgressDelegate(data, current, total, step, stage);
				return;
			}
		}

		
		/// <summary>
		/// Passes the abort reason code on.
		/// </summary>
		[ComVisible(true)]
		public void OnAbort(System.Int32 reason)
		{
			if (m_OnAbortDelegate != null)
			{
				m_OnAbortDelegate(reason);
				return;
			}
		}

		
		/// <summary>
		/// Passes the object data, type, index and name on.
		/// </summary>
		[ComVisible(true)]
		public void OnObject(System.Object data, System.Int32 objectType, System.Int32 index, System.String name)
		{
			if (m_OnObjectDelegate != null)
			{
				m_OnObjectDelegate(data, objectType, index, name);
				return;
			}
		}

		
		/// <summary>
		/// No delegate is set yet. The cookie stays 0 until Advise returns.
		/// </summary>
		internal _IBTSYNCApiEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnSynchronizeDelegate = null;
			m_OnProgressDelegate = null;
			m_OnAbortDelegate = null;
			m_OnObjectDelegate = null;
		}
	}
	
	internal sealed partial class _IBTSYNCApiEvents_EventProvider: _IBTSYNCApiEvents_Event, IDisposable
	{
		/// <summary>
		/// Container queried for the connection point on demand.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        private ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds the connection point for this interface's IID and creates a fresh list. It is
		/// called again after a full teardown.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
			// IID of _IBTSYNCApiEvents' outgoing interface.
			Guid g = new Guid("e313eaeb-cb42-4c24-82bc-460f5e13208b");
			m_ConnectionPointContainer.FindConnectionPoint( ref g, out tmp);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tmp);
			m_aEventSinkHelpers = new ArrayList();
		}
		
        /// <summary>
        /// Adds an OnSynchronize subscription under the instance lock.
        /// </summary>
        [ComVisible(true)]
        public void add_OnSynchronize(_IBTSYNCApiEvents_OnSynchronizeEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				
				_IBTSYNCApiEvents_SinkHelper helper = new _IBTSYNCApiEvents_SinkHelper();
				
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnSynchronizeDelegate = eh;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
        /// <summary>
        /// Removes the first OnSynchronize helper whose delegate equals eh, and releases the
        /// connection if that empties the list.
        /// </summary>
        [ComVisible(true)]
        public void remove_OnSynchronize(_IBTSYNCApiEvents_OnSynchronizeEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
				{
					return ;
				}
				
				do
				{
					_IBTSYNCApiEvents_SinkHelper helper = (_IBTSYNCApiEvents_SinkHelper) (m_aEventSinkHelpers[index]);
					if ((helper.m_OnSynchronizeDelegate != null) && (helper.m_OnSynchronizeDelegate.Equals((object) eh)))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						// count is the size before removal, so 1 here means the list just became
						// empty.
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					index = index + 1;
				}
				while (index < count);
				return ;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
        /// <summary>
        /// Adds an OnProgress subscription.
        /// </summary>
        [ComVisible(true)]
        public void add_OnProgress(_IBTSYNCApiEvents_OnProgressEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				
				_IBTSYNCApiEvents_SinkHelper helper = new _IBTSYNCApiEvents_SinkHelper();
				
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnProgressDelegate = eh;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
        /// <summary>
        /// Removes the first matching OnProgress helper.
        /// </summary>
        [ComVisible(true)]
        public void remove_OnProgress(_IBTSYNCApiEvents_OnProgressEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
				{
					return ;
				}
				
				do
				{
					_IBTSYNCApiEvents_SinkHelper helper = (_IBTSYNCApiEvents_SinkHelper) (m_aEventSinkHelpers[index]);
					if ((helper.m_OnProgressDelegate != null) && (helper.m_OnProgressDelegate.Equals((object) eh)))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					index = index + 1;
				}
				while (index < count);
				return ;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
        /// <summary>
        /// Adds an OnAbort subscription.
        /// </summary>
        [ComVisible(true)]
        public void add_OnAbort(_IBTSYNCApiEvents_OnAbortEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				
				_IBTSYNCApiEvents_SinkHelper helper = new _IBTSYNCApiEvents_SinkHelper();
				
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnAbortDelegate = eh;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
        /// <summary>
        /// Removes the first matching OnAbort helper.
        /// </summary>
        [ComVisible(true)]
        public void remove_OnAbort(_IBTSYNCApiEvents_OnAbortEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
				{
					return ;
				}
				
				do
				{
					_IBTSYNCApiEvents_SinkHelper helper = (_IBTSYNCApiEvents_SinkHelper) (m_aEventSinkHelpers[index]);
					if ((helper.m_OnAbortDelegate != null) && (helper.m_OnAbortDelegate.Equals((object) eh)))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					index = index + 1;
				}
				while (index < count);
				return ;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
        /// <summary>
        /// Adds an OnObject subscription.
        /// </summary>
        [ComVisible(true)]
        public void add_OnObject(_IBTSYNCApiEvents_OnObjectEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				
				_IBTSYNCApiEvents_SinkHelper helper = new _IBTSYNCApiEvents_SinkHelper();
				
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnObjectDelegate = eh;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
        /// <summary>
        /// Removes the first matching OnObject helper.
        /// </summary>
        [ComVisible(true)]
        public void remove_OnObject(_IBTSYNCApiEvents_OnObjectEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
				{
					return ;
				}
				
				do
				{
					_IBTSYNCApiEvents_SinkHelper helper = (_IBTSYNCApiEvents_SinkHelper) (m_aEventSinkHelpers[index]);
					if ((helper.m_OnObjectDelegate != null) && (helper.m_OnObjectDelegate.Equals((object) eh)))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						// Only this helper's cookie is unadvised. Other subscriptions on the same
						// connection point stay connected.
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					index = index + 1;
				}
				while (index < count);
				return ;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		//  Construction
		public _IBTSYNCApiEvents_EventProvider(System.Object connectionPointContainer)
		{
			// Stores the container only. Nothing is connected until the first add.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) connectionPointContainer;
		}

		/// <summary>
		/// Same dispose pattern as above.
		/// </summary>
		[ComVisible(true)]
		public void Dispose() 
		{
			Finalize();
			System.GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink for _IBTVDPApiEvents, which has a single callback, so every helper here carries the
	/// same kind of delegate.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(true)]
	public sealed class _IBTVDPApiEvents_SinkHelper: _IBTVDPApiEvents
	{
        /// <summary>
        /// Set by add_OnVdpStatusChange.
        /// </summary>
        [ComVisible(true)]
        public _IBTVDPApiEvents_OnVdpStatusChangeEventHandler m_OnVdpStatusChangeDelegate;

        /// <summary>
        /// Advise cookie for this helper.
        /// </summary>
        [ComVisible(true)]
        public int m_dwCookie;

	

		
		/// <summary>
		/// Forwards the status code and data object, in that order, to the handler.
		/// </summary>
		[ComVisible(true)]
		public void OnVdpStatusChange(System.Int32 status, System.Object data)
		{
			if (m_OnVdpStatusChangeDelegate != null)
			{
				m_OnVdpStatusChangeDelegate(status, data);
				return;
			}
		}

		
		/// <summary>
		/// Starts disconnected, with cookie 0 and no handler.
		/// </summary>
		internal _IBTVDPApiEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnVdpStatusChangeDelegate = null;
		}
	}
	
	internal sealed partial class _IBTVDPApiEvents_EventProvider: _IBTVDPApiEvents_Event, IDisposable
	{
		/// <summary>
		/// Container from the constructor.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        private ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Resolves the connection point and resets the list. It runs under the caller's lock.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
			// IID of _IBTVDPApiEvents' outgoing interface.
			Guid g = new Guid("35ad8829-bddd-49a8-b4bf-34004098432c");
			m_ConnectionPointContainer.FindConnectionPoint( ref g, out tmp);

			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tmp);
			m_aEventSinkHelpers = new ArrayList();
		}

		
        /// <summary>
        /// Adds a subscription, connecting on the first call.
        /// </summary>
        [ComVisible(true)]
        public void add_OnVdpStatusChange(_IBTVDPApiEvents_OnVdpStatusChangeEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				
				_IBTVDPApiEvents_SinkHelper helper = new _IBTVDPApiEvents_SinkHelper();
				
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnVdpStatusChangeDelegate = eh;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		
        /// <summary>
        /// Removes the first helper whose delegate equals eh.
        /// </summary>
        [ComVisible(true)]
        public void remove_OnVdpStatusChange(_IBTVDPApiEvents_OnVdpStatusChangeEventHandler eh)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
				{
					return ;
				}
				
				do
				{
					_IBTVDPApiEvents_SinkHelper helper = (_IBTVDPApiEvents_SinkHelper) (m_aEventSinkHelpers[index]);
					// Every helper in this list is of this one kind, so the null check only skips
					// helpers whose handler was never set.
					if ((helper.m_OnVdpStatusChangeDelegate != null) && (helper.m_OnVdpStatusChangeDelegate.Equals((object) eh)))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						// Last subscriber gone: release the COM connection point and reset to the
						// unconnected state.
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					index = index + 1;
				}
				while (index < count);
				return ;
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		//  Construction
		public _IBTVDPApiEvents_EventProvider(System.Object connectionPointContainer)
		{
			// Keeps the container for the lazy lookup in Init.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) connectionPointContainer;
		}

		/// <summary>
		/// Same dispose pattern as the other providers.
		/// </summary>
		[ComVisible(true)]
		public void Dispose() 
		{
			Finalize();
			System.GC.SuppressFinalize(this);
		}
	}
}
