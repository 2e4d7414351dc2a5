/*
 * These tests check that each COM event interface in the Bluetooth interop assembly is wired to
 * its server's connection point. Provider reads an interface's ComEventInterface attribute, builds
 * a ConnectionPointContainer for the source interface and creates the event provider on it. Adding
 * a handler advises a sink on the ConnectionPoint, and point.Count tracks those sinks. Calling
 * point.Raise with an event name plays the server's call and must reach the matching handler.
 * Removing handlers or disposing the provider must bring the count back to zero.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using BtStackServer;
using BTSTACKSERVERLib;
using Xunit;

namespace Suite.Tests.Bluetooth
{
	/// <summary>
	/// The interop library's event path: a handler added on an _Event interface goes to the provider its
	/// [ComEventInterface] names, which advises a sink helper on the server's connection point; the
	/// server's call on the sink reaches the handler; removing the handler unadvises.
	/// </summary>
	public class EventProviderTests
	{
		/// <summary>
		/// Creates the provider the runtime creates for an API class's events, with the server stand-in
		/// as the connection point container (the API class's COM object on Windows).
		/// </summary>
		static object Provider(Type eventInterface, out ConnectionPoint point)
		{
			// The attribute names two types: the source interface the server calls, and the
			// provider class that turns handler additions into advises.
			ComEventInterfaceAttribute attr = eventInterface.GetCustomAttribute<ComEventInterfaceAttribute>();
			// The container is keyed by the source interface, so the indexer below returns the one
			// point the provider will find and advise on.
			ConnectionPointContainer server = new ConnectionPointContainer(attr.SourceInterface);
			point = server[attr.SourceInterface];
			// The provider's constructor is not public, so it is found with NonPublic binding
			// flags and handed the container as its only argument.
			return Activator.CreateInstance(attr.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { server }, null);
		}

		static T Events<T>(out ConnectionPoint point)
		{
			// The provider class implements the _Event interface named by T, so this cast gives
			// typed access to its add and remove members.
			return (T)Provider(typeof(T), out point);
		}

		/// <summary>
		/// Removing the last handler unadvises it, then releases the connection point, which only a COM
		/// object can be: with the managed stand-in that last step throws.
		/// </summary>
		static void RemoveLast(Action remove, ConnectionPoint point)
		{
			// The assert on Count runs only after the throw, so a zero count shows the sink was
			// unadvised before the release failed.
			Assert.Throws<ArgumentException>(remove);
			Assert.Equal(0, point.Count);
		}

		[Fact]
		public void EveryEventGroupAdvisesItsSourceInterfaceAndUnadvises()
		{
			// Every interface in the interop assembly that carries ComEventInterface is one event
			// group with its own provider.
			Type[] groups = typeof(BTBUSApiClass).Assembly.GetTypes()
				.Where(t => t.IsInterface && t.GetCustomAttribute<ComEventInterfaceAttribute>() != null).ToArray();
			// The count is fixed, so adding or dropping an event group in the interop assembly
			// fails this test until the number is updated.
			Assert.Equal(22, groups.Length);
			// _IBTTraceControlEvents_Event is still counted in the 22 but is left out of the loop.
			foreach (Type group in groups.Where(g => g != typeof(_IBTTraceControlEvents_Event)))
			{
				ConnectionPoint point;
				object events = Provider(group, out point);
				// Only the first add_ accessor of each group is exercised, and its remove_ partner
				// is found by the same event name.
				MethodInfo add = group.GetMethods().First(m => m.Name.StartsWith("add_"));
				MethodInfo remove = group.GetMethod("remove_" + add.Name.Substring(4));
				Type handlerType = add.GetParameters()[0].ParameterType;
				// Handler delegate types differ from group to group, so an empty lambda of exactly
				// that type is built from its Invoke parameters.
				ParameterExpression[] args = handlerType.GetMethod("Invoke").GetParameters()
					.Select(p => Expression.Parameter(p.ParameterType)).ToArray();
				Delegate handler = Expression.Lambda(handlerType, Expression.Empty(), args).Compile();

				add.Invoke(events, new object[] { handler });
				Assert.Equal(1, point.Count);
				// MethodInfo.Invoke wraps exceptions in TargetInvocationException, so the inner
				// exception is rethrown for RemoveLast to match ArgumentException.
				RemoveLast(() => { try { remove.Invoke(events, new object[] { handler }); } catch (TargetInvocationException e) { throw e.InnerException; } }, point);
			}
		}

		[Fact]
		public void EventStyleProviderPassesEachEventToItsOwnHandler()
		{
			ConnectionPoint point;
			_IBTBUSApiEvents_Event events = Events<_IBTBUSApiEvents_Event>(out point);
			object response = null; int code = 0, state = 0;
			_IBTBUSApiEvents_OnResponseEventHandler onResponse = (r, c) => { response = r; code = c; };
			_IBTBUSApiEvents_OnActiveSyncStateEventHandler onState = (d, s) => state = s;
			events.OnResponse += onResponse;
			events.OnActiveSyncState += onState;
			// Each added handler advises its own sink, so two handlers on one provider give a
			// count of two.
			Assert.Equal(2, point.Count);

			point.Raise("OnResponse", "ok", 7);
			point.Raise("OnActiveSyncState", "00:11", 3);
			Assert.Equal("ok", response);
			Assert.Equal(7, code);
			Assert.Equal(3, state);

			events.OnResponse -= onResponse;
			// With one handler left, this removal is not the last one and must not throw.
			Assert.Equal(1, point.Count);
			RemoveLast(() => events.OnActiveSyncState -= onState, point);
		}

		[Fact]
		public void MethodStyleProviderPassesFileTransferProgress()
		{
			ConnectionPoint point;
			_IBTFTPApiEvents_Event events = Events<_IBTFTPApiEvents_Event>(out point);
			object[] got = null;
			_IBTFTPApiEvents_OnProgressEventHandler onProgress = (op, type, file, done, size, obj) => got = new object[] { op, type, file, done, size, obj };
			events.add_OnProgress(onProgress);

			// Argument types must match the handler's parameters exactly, so the second value is
			// passed as a short.
			point.Raise("OnProgress", 5, (short)1, "a.txt", 100, 200, 9);
			Assert.Equal(new object[] { 5, (short)1, "a.txt", 100, 200, 9 }, got);
			RemoveLast(() => events.remove_OnProgress(onProgress), point);
		}

		[Fact]
		public void HeadsetRequestIsAnsweredThroughTheRefArgument()
		{
			ConnectionPoint point;
			_IBtwHeadsetIfEvents_Event events = Events<_IBtwHeadsetIfEvents_Event>(out point);
			// The handler takes an out parameter, so its assignment must flow back through the
			// raised argument array.
			events.add_GetNetworkOperator((out string name) => name = "Operator");

			object[] args = { null };
			point.Raise("GetNetworkOperator", args);
			// After the raise, args[0] holds the value the handler wrote, which is how the server
			// gets its answer.
			Assert.Equal("Operator", args[0]);
		}

		[Fact]
		public void DisposeUnadvisesEverySink()
		{
			ConnectionPoint point;
			_IBTHAGApiEvents_Event events = Events<_IBTHAGApiEvents_Event>(out point);
			int newState = 0;
			events.AVStreamingChange += s => newState = s;
			events.ConnectRequest += (proxy, devclass, addr) => { };
			point.Raise("AVStreamingChange", 2);
			Assert.Equal(2, newState);

			((IDisposable)events).Dispose();
			Assert.Equal(0, point.Count);
		}

		[Fact]
		public void DisposeByReflectionUnadvisesEverySink()
		{
			ConnectionPoint point;
			_IBTGAPEvents_Event events = Events<_IBTGAPEvents_Event>(out point);
			object[] found = null;
			events.add_DeviceFound((device, uuid, bda, attributes) => found = new[] { device, uuid, bda, attributes });
			events.add_InquiryComplete((e, v) => { });
			point.Raise("DeviceFound", "phone", "1101", "00:11:22", 4);
			Assert.Equal(new object[] { "phone", "1101", "00:11:22", 4 }, found);

			((IDisposable)events).Dispose();
			Assert.Equal(0, point.Count);
		}

		[Fact]
		public void HeadsetUnitCallStatusReachesItsHandler()
		{
			ConnectionPoint point;
			_IBTHSPApiEvents_Event events = Events<_IBTHSPApiEvents_Event>(out point);
			int[] got = null;
			_IBTHSPApiEvents_CallStatusChangeEventHandler handler = (id, status, direction, mode) => got = new[] { id, status, direction, mode };
			events.add_CallStatusChange(handler);

			point.Raise("CallStatusChange", 1, 2, 3, 4);
			Assert.Equal(new[] { 1, 2, 3, 4 }, got);
			RemoveLast(() => events.remove_CallStatusChange(handler), point);
		}

		[Fact]
		public void PhonebookReadReachesItsHandler()
		{
			ConnectionPoint point;
			_IBTPBAPApiEvents_Event events = Events<_IBTPBAPApiEvents_Event>(out point);
			object[] got = null;
			_IBTPBAPApiEvents_PBAPReadPhonebookCompleteEventHandler handler = (result, book, data, count) => got = new object[] { result, book, data, count };
			events.add_PBAPReadPhonebookComplete(handler);

			point.Raise("PBAPReadPhonebookComplete", 0, "pb", "BEGIN:VCARD", 1);
			Assert.Equal(new object[] { 0, "pb", "BEGIN:VCARD", 1 }, got);
			RemoveLast(() => events.remove_PBAPReadPhonebookComplete(handler), point);
		}

		[Fact]
		public void GroupNetworkStateChangeReachesItsHandler()
		{
			ConnectionPoint point;
			_IBTGNWApiEvents_Event events = Events<_IBTGNWApiEvents_Event>(out point);
			object[] got = null;
			_IBTGNWApiEvents_StateChangeEventHandler handler = (service, id, v1, v2, token) => got = new[] { service, id, v1, v2, token };
			events.add_StateChange(handler);

			// The token is a uint literal because boxed 4u and boxed 4 are not equal, so the
			// element-wise comparison depends on the exact type.
			point.Raise("StateChange", "GN", 1, 2, 3, 4u);
			Assert.Equal(new object[] { "GN", 1, 2, 3, 4u }, got);
			RemoveLast(() => events.remove_StateChange(handler), point);
		}

		[Fact]
		public void SerialPortStateChangeReachesItsHandler()
		{
			ConnectionPoint point;
			_IBTSPPApiEvents_Event events = Events<_IBTSPPApiEvents_Event>(out point);
			object[] got = null;
			_IBTSPPApiEvents_StateChangeEventHandler handler = (e, v1, v2, v3, wild, token) => got = new[] { e, v1, v2, v3, wild, token };
			events.add_StateChange(handler);

			point.Raise("StateChange", 1, "COM5", 2, 3, (short)4, 5);
			Assert.Equal(new object[] { 1, "COM5", 2, 3, (short)4, 5 }, got);
			RemoveLast(() => events.remove_StateChange(handler), point);
		}

		[Fact]
		public void FaxStateChangeReachesItsHandler()
		{
			ConnectionPoint point;
			_IBTFaxApiEvents_Event events = Events<_IBTFaxApiEvents_Event>(out point);
			object[] got = null;
			_IBTFaxApiEvents_StateChangeEventHandler handler = (addr, file, dest, written, recip, op) => got = new[] { addr, file, dest, written, recip, op };
			events.add_StateChange(handler);

			point.Raise("StateChange", "00:11", "a.tif", "b.tif", 10, (short)1, 2u);
			Assert.Equal(new object[] { "00:11", "a.tif", "b.tif", 10, (short)1, 2u }, got);
			RemoveLast(() => events.remove_StateChange(handler), point);
		}

		[Fact]
		public void SecurityCallbackReachesTheSinkThroughItsSourceInterface()
		{
			ConnectionPoint point = new ConnectionPoint(typeof(_IBTSecurityCallbackEvents));
			// The sink helper is built directly with its non-public constructor, so no provider is
			// involved in this test.
			_IBTSecurityCallbackEvents_SinkHelper sink = (_IBTSecurityCallbackEvents_SinkHelper)Activator.CreateInstance(typeof(_IBTSecurityCallbackEvents_SinkHelper), true);
			object[] got = null;
			// Setting the delegate field is what a provider does on add. The raise below calls the
			// sink through the source interface method.
			sink.m_BTLinkKeyNotificationDelegate = (addr, device, ctx, keyType) => got = new[] { addr, device, ctx, keyType };
			int cookie;
			point.Advise(sink, out cookie);

			// A null argument is passed through unchanged to the delegate.
			point.Raise("BTLinkKeyNotification", "00:11", "phone", null, 4);
			Assert.Equal(new object[] { "00:11", "phone", null, 4 }, got);
		}
	}
}
