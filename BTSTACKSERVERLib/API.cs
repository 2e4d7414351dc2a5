/*
 * Bridges COM connection-point events from the BTSTACKSERVERLib server to .NET delegates. For each
 * event interface, a sink helper implements the COM callback interface and forwards each callback
 * to the delegate it holds. Event providers for _IBTBUSApiEvents, _IBTHCRPApiEvents and
 * _IBTMAPApiEvents attach those sinks. The first subscription looks up the connection point on the
 * container, each added handler gets its own helper registered with Advise, and removing the last
 * helper releases the connection point. Add, remove and Dispose all lock on the provider instance,
 * so they run one at a time per provider.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Windows.Forms;

namespace BTSTACKSERVERLib {
	/// <summary>
	/// COM calls OnResponse and OnActiveSyncState on this object once it has been advised. The
	/// provider sets just one delegate per helper, so a helper created for OnResponse ignores
	/// OnActiveSyncState callbacks, and the reverse.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IBTBUSApiEvents_SinkHelper: _IBTBUSApiEvents {
		[ComVisible(true)]
		public _IBTBUSApiEvents_OnResponseEventHandler m_OnResponseDelegate = null;
		[ComVisible(true)]
		public _IBTBUSApiEvents_OnActiveSyncStateEventHandler m_OnActiveSyncStateDelegate = null;
		/// <summary>
		/// Holds the cookie that Advise returned for this helper; Unadvise needs it to detach
		/// exactly this sink. It stays zero until the add accessor stores it.
		/// </summary>
		[ComVisible(true)]
		public int m_dwCookie = 0;

		internal _IBTBUSApiEvents_SinkHelper() {
		}

		[ComVisible(true)]
		public void OnResponse(object response, int code) {
			// With a null delegate the callback does nothing and still returns normally to the COM
			// caller.
			if (m_OnResponseDelegate != null) this.m_OnResponseDelegate(response, code);
			return;
		}
		[ComVisible(true)]
		public void OnActiveSyncState(object device, int state) {
			if (m_OnActiveSyncStateDelegate != null) this.m_OnActiveSyncStateDelegate(device, state);
			return;
		}
	}
	/// <summary>
	/// Wraps the source object as a connection point container and keeps one sink helper per
	/// subscribed delegate. Init sets m_ConnectionPoint and m_aEventSinkHelpers together, and
	/// removal of the last helper or Dispose clears them together.
	/// </summary>
	internal sealed class _IBTBUSApiEvents_EventProvider: _IBTBUSApiEvents_Event, IDisposable {
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer = null;
		private ArrayList m_aEventSinkHelpers = null;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint = null;

		/// <summary>
		/// Called lazily from the add accessors, so no COM lookup happens until the first handler
		/// is added. It fetches the connection point for the event interface identified by the byte
		/// array and starts an empty helper list.
		/// </summary>
		private void Init() {
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
			// The Guid constructor requires exactly 16 bytes and throws otherwise.
			Guid IID_Event = new Guid(new byte[]{0xA8, 0x47, 0x6F, 0x6B, 0x47, 0x46, 0x21, 0x42, 0xAF, 0x76, 0xDE, 0xE2, 0x01, 0x1B, 0x4B, 0x03}) ;
			m_ConnectionPointContainer.FindConnectionPoint(ref IID_Event, out tempConnectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		public event _IBTBUSApiEvents_OnResponseEventHandler OnResponse {
			[ComVisible(true)]
			add {
				lock (this) {
					// Runs Init again after the last handler has been removed, because removal
					// releases the connection point and nulls the list.
					if (m_ConnectionPoint == null) Init();
					_IBTBUSApiEvents_SinkHelper helper = new _IBTBUSApiEvents_SinkHelper();
					int cookie;
					// Advise runs before the delegate is stored, so a callback arriving in between
					// would find a null delegate and be dropped. If Advise throws, the helper
					// never enters the list.
					m_ConnectionPoint.Advise(helper, out cookie);
					helper.m_dwCookie = cookie;
					helper.m_OnResponseDelegate = value;
					m_aEventSinkHelpers.Add(helper);
				}
			}
			[ComVisible(true)]
			remove {
				lock (this)  {
					// Removing a handler before any add, or after the last one has been removed,
					// does nothing.
					if (m_aEventSinkHelpers == null) return;
					// cnt is the count before removal, so cnt == 1 below means the list is now
					// empty. The list also holds helpers for OnActiveSyncState, so a remaining
					// handler of either event keeps the connection point alive.
					int cnt = m_aEventSinkHelpers.Count,index = 0;
					for (; index < cnt; index++) {
						_IBTBUSApiEvents_SinkHelper helper = (BTSTACKSERVERLib._IBTBUSApiEvents_SinkHelper)m_aEventSinkHelpers[index];
						// Only the first helper whose delegate equals value is removed. If the
						// same delegate was added twice, one remove detaches one sink. A delegate
						// that was never added matches nothing, and the call returns silently.
						if ((helper.m_OnResponseDelegate != null) && ((helper.m_OnResponseDelegate.Equals(value) == true))) {
							// Breaking right after RemoveAt keeps the loop from indexing past the
							// shortened list with the stale cnt.
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (cnt == 1) {
								// Drops the runtime callable wrapper's reference once no sinks
								// remain. The next add then looks the connection point up again
								// through Init.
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
		/// Mirrors OnResponse but stores the delegate in m_OnActiveSyncStateDelegate. Each handler
		/// for this event costs its own Advise on the same connection point.
		/// </summary>
		public event _IBTBUSApiEvents_OnActiveSyncStateEventHandler OnActiveSyncState {
			[ComVisible(true)]
			add {
				lock (this) {
					if (m_ConnectionPoint == null) Init();
					_IBTBUSApiEvents_SinkHelper helper = new _IBTBUSApiEvents_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(helper, out cookie);
					helper.m_dwCookie = cookie;
					helper.m_OnActiveSyncStateDelegate = value;
					m_aEventSinkHelpers.Add(helper);
				}
			}
			[ComVisible(true)]
			remove {
				lock (this)  {
					if (m_aEventSinkHelpers == null) return;
					int cnt = m_aEventSinkHelpers.Count,index = 0;
					for (; index < cnt; index++) {
						_IBTBUSApiEvents_SinkHelper helper = (BTSTACKSERVERLib._IBTBUSApiEvents_SinkHelper)m_aEventSinkHelpers[index];
						if ((helper.m_OnActiveSyncStateDelegate != null) && ((helper.m_OnActiveSyncStateDelegate.Equals(value) == true))) {
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (cnt == 1) {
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
		/// The cast throws InvalidCastException if container does not implement
		/// IConnectionPointContainer. No COM call is made until the first add.
		/// </summary>
		public _IBTBUSApiEvents_EventProvider(Object container) {
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
		}

		[ComVisible(true)]
		public void Dispose() {
			lock (this) {
				if (m_ConnectionPoint != null) {
					for (int index = 0; index < m_aEventSinkHelpers.Count; index++) {
						_IBTBUSApiEvents_SinkHelper helper = (BTSTACKSERVERLib._IBTBUSApiEvents_SinkHelper)m_aEventSinkHelpers[index];
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					}
					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			System.GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Forwards the single StateChange callback. state arrives as uint, and the other four
	/// arguments are passed through unchanged as object.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IBTHCRPApiEvents_SinkHelper: _IBTHCRPApiEvents {
		[ComVisible(true)]
		public _IBTHCRPApiEvents_StateChangeEventHandler m_StateChangeDelegate = null;
		[ComVisible(true)]
		public int m_dwCookie = 0;

		internal _IBTHCRPApiEvents_SinkHelper() {
		}

		[ComVisible(true)]
		public void StateChange(object device, object name, object address, object service, uint state) {
			if (m_StateChangeDelegate != null) this.m_StateChangeDelegate(device, name, address, service, state);
			return;
		}
	}
	/// <summary>
	/// Same lazy-Init, one-helper-per-handler scheme as the _IBTBUSApiEvents provider, but with a
	/// single event. The connection point is released whenever the last StateChange handler is
	/// removed.
	/// </summary>
	internal sealed class _IBTHCRPApiEvents_EventProvider: _IBTHCRPApiEvents_Event, IDisposable {
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer = null;
		private ArrayList m_aEventSinkHelpers = null;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint = null;

		private void Init() {
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
			// These 16 bytes select this interface's connection point and must match an event
			// interface the container exposes.
			Guid IID_Event = new Guid(new byte[]{0xB3, 0x6B, 0x5C, 0x19, 0xEC, 0x89, 0xD4, 0x49, 0x90, 0x3D, 0x9A, 0xBC, 0x3C, 0xF5, 0xA4, 0xA0}) ;
			m_ConnectionPointContainer.FindConnectionPoint(ref IID_Event, out tempConnectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		public event _IBTHCRPApiEvents_StateChangeEventHandler StateChange {
			[ComVisible(true)]
			add {
				lock (this) {
					if (m_ConnectionPoint == null) Init();
					_IBTHCRPApiEvents_SinkHelper helper = new _IBTHCRPApiEvents_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(helper, out cookie);
					helper.m_dwCookie = cookie;
					helper.m_StateChangeDelegate = value;
					m_aEventSinkHelpers.Add(helper);
				}
			}
			[ComVisible(true)]
			remove {
				lock (this)  {
					if (m_aEventSinkHelpers == null) return;
					int cnt = m_aEventSinkHelpers.Count,index = 0;
					for (; index < cnt; index++) {
						_IBTHCRPApiEvents_SinkHelper helper = (BTSTACKSERVERLib._IBTHCRPApiEvents_SinkHelper)m_aEventSinkHelpers[index];
						// Matches by delegate equality, so only a handler equal to one that was
						// added can be removed.
						if ((helper.m_StateChangeDelegate != null) && ((helper.m_StateChangeDelegate.Equals(value) == true))) {
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							// cnt was read before RemoveAt, so this branch runs when the only
							// remaining helper has just been removed.
							if (cnt == 1) {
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

		public _IBTHCRPApiEvents_EventProvider(Object container) {
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
		}

		[ComVisible(true)]
		public void Dispose() {
			lock (this) {
				if (m_ConnectionPoint != null) {
					// Unadvises with each helper's own cookie. A helper that was already removed
					// is no longer in the list and is not unadvised twice.
					for (int index = 0; index < m_aEventSinkHelpers.Count; index++) {
						_IBTHCRPApiEvents_SinkHelper helper = (BTSTACKSERVERLib._IBTHCRPApiEvents_SinkHelper)m_aEventSinkHelpers[index];
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					}
					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			System.GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Forwards three callbacks. String parameters are marshalled from COM BSTRs into .NET strings
	/// before any delegate sees them.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IBTMAPApiEvents_SinkHelper: _IBTMAPApiEvents {
		[ComVisible(true)]
		public _IBTMAPApiEvents_StateChangeEventHandler m_StateChangeDelegate = null;
		[ComVisible(true)]
		public _IBTMAPApiEvents_MessageStatusNotifyEventHandler m_MessageStatusNotifyDelegate = null;
		[ComVisible(true)]
		public _IBTMAPApiEvents_ReadMessageCompleteEventHandler m_ReadMessageCompleteDelegate = null;
		[ComVisible(true)]
		public int m_dwCookie = 0;

		internal _IBTMAPApiEvents_SinkHelper() {
		}

		[ComVisible(true)]
		public void StateChange(object device, object name, object address, int state, int reason) {
			if (m_StateChangeDelegate != null) this.m_StateChangeDelegate(device, name, address, state, reason);
			return;
		}
		[ComVisible(true)]
		public void MessageStatusNotify(int handle, int folder, int status, int type, [MarshalAs(UnmanagedType.BStr)] string message) {
			if (m_MessageStatusNotifyDelegate != null) this.m_MessageStatusNotifyDelegate(handle, folder, status, type, message);
			return;
		}
		[ComVisible(true)]
		public void ReadMessageComplete(int handle, int result, [MarshalAs(UnmanagedType.BStr)] string sender, [MarshalAs(UnmanagedType.BStr)] string recipient, [MarshalAs(UnmanagedType.BStr)] string subject, [MarshalAs(UnmanagedType.BStr)] string body, int flags) {
			if (m_ReadMessageCompleteDelegate != null) this.m_ReadMessageCompleteDelegate(handle, result, sender, recipient, subject, body, flags);
			return;
		}
	}
	/// <summary>
	/// Three events share one helper list and one connection point. The point is released only when
	/// the last handler of any of the three is removed.
	/// </summary>
	internal sealed class _IBTMAPApiEvents_EventProvider: _IBTMAPApiEvents_Event, IDisposable {
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer = null;
		private ArrayList m_aEventSinkHelpers = null;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint = null;

		private void Init() {
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
			// A different 16-byte value from the other providers, so this provider attaches to its
			// own connection point on the container.
			Guid IID_Event = new Guid(new byte[]{0x17, 0x08, 0xE8, 0x75, 0xCE, 0x0F, 0xEF, 0x46, 0xA7, 0x49, 0x65, 0x5B, 0x3C, 0xC0, 0x16, 0x9A}) ;
			m_ConnectionPointContainer.FindConnectionPoint(ref IID_Event, out tempConnectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		public event _IBTMAPApiEvents_StateChangeEventHandler StateChange {
			[ComVisible(true)]
			add {
				lock (this) {
					if (m_ConnectionPoint == null) Init();
					_IBTMAPApiEvents_SinkHelper helper = new _IBTMAPApiEvents_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(helper, out cookie);
					helper.m_dwCookie = cookie;
					helper.m_StateChangeDelegate = value;
					m_aEventSinkHelpers.Add(helper);
				}
			}
			[ComVisible(true)]
			remove {
				lock (this)  {
					if (m_aEventSinkHelpers == null) return;
					int cnt = m_aEventSinkHelpers.Count,index = 0;
					for (; index < cnt; index++) {
						_IBTMAPApiEvents_SinkHelper helper = (BTSTACKSERVERLib._IBTMAPApiEvents_SinkHelper)m_aEventSinkHelpers[index];
						// Helpers created for MessageStatusNotify or ReadMessageComplete have a
						// null m_StateChangeDelegate and are skipped here.
						if ((helper.m_StateChangeDelegate != null) && ((helper.m_StateChangeDelegate.Equals(value) == true))) {
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (cnt == 1) {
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
		/// Same add and remove logic as StateChange, keyed on m_MessageStatusNotifyDelegate.
		/// </summary>
		public event _IBTMAPApiEvents_MessageStatusNotifyEventHandler MessageStatusNotify {
			[ComVisible(true)]
			add {
				lock (this) {
					if (m_ConnectionPoint == null) Init();
					_IBTMAPApiEvents_SinkHelper helper = new _IBTMAPApiEvents_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(helper, out cookie);
					helper.m_dwCookie = cookie;
					helper.m_MessageStatusNotifyDelegate = value;
					m_aEventSinkHelpers.Add(helper);
				}
			}
			[ComVisible(true)]
			remove {
				lock (this)  {
					if (m_aEventSinkHelpers == null) return;
					int cnt = m_aEventSinkHelpers.Count,index = 0;
					for (; index < cnt; index++) {
						_IBTMAPApiEvents_SinkHelper helper = (BTSTACKSERVERLib._IBTMAPApiEvents_SinkHelper)m_aEventSinkHelpers[index];
						if ((helper.m_MessageStatusNotifyDelegate != null) && ((helper.m_MessageStatusNotifyDelegate.Equals(value) == true))) {
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							// cnt counts helpers for all three events, so removing the last
							// MessageStatusNotify handler leaves the point open while other
							// handlers exist.
							if (cnt == 1) {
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
		/// Same add and remove logic, keyed on m_ReadMessageCompleteDelegate.
		/// </summary>
		public event _IBTMAPApiEvents_ReadMessageCompleteEventHandler ReadMessageComplete {
			[ComVisible(true)]
			add {
				lock (this) {
					if (m_ConnectionPoint == null) Init();
					_IBTMAPApiEvents_SinkHelper helper = new _IBTMAPApiEvents_SinkHelper();
					int cookie;
					m_ConnectionPoint.Advise(helper, out cookie);
					helper.m_dwCookie = cookie;
					helper.m_ReadMessageCompleteDelegate = value;
					m_aEventSinkHelpers.Add(helper);
				}
			}
			[ComVisible(true)]
			remove {
				lock (this)  {
					if (m_aEventSinkHelpers == null) return;
					int cnt = m_aEventSinkHelpers.Count,index = 0;
					for (; index < cnt; index++) {
						_IBTMAPApiEvents_SinkHelper helper = (BTSTACKSERVERLib._IBTMAPApiEvents_SinkHelper)m_aEventSinkHelpers[index];
						if ((helper.m_ReadMessageCompleteDelegate != null) && ((helper.m_ReadMessageCompleteDelegate.Equals(value) == true))) {
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (cnt == 1) {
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
		/// Only stores the cast container. The connection point is looked up later by Init.
		/// </summary>
		public _IBTMAPApiEvents_EventProvider(Object container) {
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
		}

		[ComVisible(true)]
		public void Dispose() {
			lock (this) {
				if (m_ConnectionPoint != null) {
					for (int index = 0; index < m_aEventSinkHelpers.Count; index++) {
						_IBTMAPApiEvents_SinkHelper helper = (BTSTACKSERVERLib._IBTMAPApiEvents_SinkHelper)m_aEventSinkHelpers[index];
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					}
					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			System.GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Sink for fifteen callbacks, each forwarded only when its delegate is set. Several are
	/// queries that hand a value back to the COM caller through a ref parameter.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IBtwHeadsetIfEvents_SinkHelper: _IBtwHeadsetIfEvents {
		[ComVisible(true)]
		public _IBtwHeadsetIfEvents_AcceptPhoneEventHandler m_AcceptPhoneDelegate = null;
		[ComVisible(true)]
		public _IBtwHeadsetIfEvents_SetAudioRoutingEventHandler m_SetAudioRoutingDelegate = null;
		[ComVisible(true)]
		public _IBtwHeadsetIfEvents_CallEventHandler m_CallDelegate = null;
		[ComVisible(true)]
		public _IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler m_DisconnectAllCallsDelegate = null;
		[ComVisible(true)]
		public _IBtwHeadsetIfEvents_SendDTMFEventHandler m_SendDTMFDelegate = null;
		[ComVisible(true)]
		public _IBtwHeadsetIfEvents_SetCallHoldEventHandler m_SetCallHoldDelegate = null;
		[ComVisible(true)]
		public _IBtwHeadsetIfEvents_GetSubscriberNumberEventHandler m_GetSubscriberNumberDelegate = null;
		[ComVisible(true)]
		public _IBtwHeadsetIfEvents_GetNetStatusEventHandler m_GetNetStatusDelegate = null;
		[ComVisible(true)]
		public _IBtwHeadsetIfEvents_HeadsetConnectionStateChangedEventHandler m_HeadsetConnectionStateChangedDelegate = null;
		[ComVisible(true)]
		public _IBtwHeadsetIfEvents_GetCurrentCallsEventHandler m_GetCurrentCallsDelegate = null;
		[ComVisible(true)]
		public _IBtwHeadsetIfEvents_GetNetworkOperatorEventHandler m_GetNetworkOperatorDelegate = null;
		[ComVisible(true)]
		public _IBtwHeadsetIfEvents_GetPhoneBookCountEventHandler m_GetPhoneBookCountDelegate = null;
		[ComVisible(true)]
		public _IBtwHeadsetIfEvents_GetPhoneBookContactsEventHandler m_GetPhoneBookContactsDelegate = null;
		[ComVisible(true)]
		public _IBtwHeadsetIfEvents_GetPhoneBookSpeedDialsEventHandler m_GetPhoneBookSpeedDialsDelegate = null;
		[ComVisible(true)]
		public _IBtwHeadsetIfEvents_GetPhoneBookLogsEventHandler m_GetPhoneBookLogsDelegate = null;
		/// <summary>
		/// Holds the cookie that identifies this sink on its connection point. It is zero until a
		/// caller stores the value returned by Advise.
		/// </summary>
		[ComVisible(true)]
		public int m_dwCookie = 0;

		internal _IBtwHeadsetIfEvents_SinkHelper() {
		}

		[ComVisible(true)]
		public void AcceptPhone() {
			if (m_AcceptPhoneDelegate != null) this.m_AcceptPhoneDelegate();
			return;
		}
		[ComVisible(true)]
		public void SetAudioRouting(int routing) {
			if (m_SetAudioRoutingDelegate != null) this.m_SetAudioRoutingDelegate(routing);
			return;
		}
		[ComVisible(true)]
		public void Call([MarshalAs(UnmanagedType.BStr)] string number) {
			// number arrives as a BSTR and reaches the delegate as a .NET string.
			if (m_CallDelegate != null) this.m_CallDelegate(number);
			return;
		}
		[ComVisible(true)]
		public void DisconnectAllCalls() {
			if (m_DisconnectAllCallsDelegate != null) this.m_DisconnectAllCallsDelegate();
			return;
		}
		[ComVisible(true)]
		public void SendDTMF(int digit) {
			// digit is passed through as an int without conversion.
			if (m_SendDTMFDelegate != null) this.m_SendDTMFDelegate(digit);
			return;
		}
		[ComVisible(true)]
		public void SetCallHold(int action) {
			if (m_SetCallHoldDelegate != null) this.m_SetCallHoldDelegate(action);
			return;
		}
		[ComVisible(true)]
		public void GetSubscriberNumber(ref string number) {
			// The COM caller's ref value is handed to the delegate as out, so a handler must
			// assign it. With no handler set, the caller gets back whatever it passed in.
			if (m_GetSubscriberNumberDelegate != null) this.m_GetSubscriberNumberDelegate(out number);
			return;
		}
		[ComVisible(true)]
		public void GetNetStatus(ref int status) {
			// Same ref-to-out pattern; with no handler, status returns unchanged.
			if (m_GetNetStatusDelegate != null) this.m_GetNetStatusDelegate(out status);
			return;
		}
		[ComVisible(true)]
		public void HeadsetConnectionStateChanged(int state) {
			// Unlike the Get callbacks, this one only reports state and returns nothing to the
			// caller.
			if (m_HeadsetConnectionStateChangedDelegate != null) this.m_HeadsetConnectionStateChangedDelegate(state);
			return;
		}
		[ComVisible(true)]
		public void GetCurrentCalls(ref int count) {
			// count reaches the caller only through the delegate's out assignment.
			if (m_GetCurrentCallsDelegate != null) this.m_GetCurrentCallsDelegate(out count);
			return;
		}
		[ComVisible(true)]
		public void GetNetworkOperator(ref string operatorName) {
			// operatorName is written back as a BSTR when a handler assigns it.
			if (m_GetNetworkOperatorDelegate != null) this.m_GetNetworkOperatorDelegate(out operatorName);
			return;
		}
		[ComVisible(true)]
		public void GetPhoneBookCount(int bookType, ref int count) {
			// bookType passes through as input, and only count is written back.
			if (m_GetPhoneBookCountDelegate != null) this.m_GetPhoneBookCountDelegate(bookType, out count);
			return;
		}
		[ComVisible(true)]
		public void GetPhoneBookContacts(ref int count) {
			// Same ref-to-out pattern as GetCurrentCalls.
			if (m_GetPhoneBookContactsDelegate != null) this.m_GetPhoneBookContactsDelegate(out count);
			return;
		}
		[ComVisible(true)]
		public void GetPhoneBookSpeedDials(ref int count) {
			if (m_GetPhoneBookSpeedDialsDelegate != null) this.m_GetPhoneBookSpeedDialsDelegate(out count);
			return;
		}
		[ComVisible(true)]
		public void GetPhoneBookLogs(int logType, ref int count) {
			// logType is input only. With no handler set, count returns to the COM caller
			// unchanged.
			if (m_GetPhoneBookLogsDelegate != null) this.m_GetPhoneBookLogsDelegate(logType, out count);
			return;
		}
	}
}
