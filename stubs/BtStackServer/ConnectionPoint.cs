// Stand-in for one connection point of the Bluetooth stack's COM server: it keeps the sinks advised
// on it by cookie, refuses a sink that does not implement its source interface
// (CONNECT_E_CANNOTCONNECT), and Raise calls a method of the source interface on every advised sink,
// as the server does when the event happens.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace BtStackServer
{
	public class ConnectionPoint : IConnectionPoint
	{
		const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
		const int CONNECT_E_CANNOTCONNECT = unchecked((int)0x80040202);
		readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
		int lastCookie;

		public ConnectionPoint(Type sourceInterface)
		{
			SourceInterface = sourceInterface;
		}

		public Type SourceInterface { get; private set; }

		/// <summary>Number of sinks advised and not yet unadvised.</summary>
		public int Count
		{
			get { lock (sinks) return sinks.Count; }
		}

		/// <summary>
		/// Calls the named method of the source interface on each advised sink; ref arguments come back
		/// in args.
		/// </summary>
		public void Raise(string method, params object[] args)
		{
			List<object> advised;
			lock (sinks) advised = new List<object>(sinks.Values);
			foreach (object sink in advised)
				SourceInterface.GetMethod(method).Invoke(sink, args);
		}

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			if (!SourceInterface.IsInstanceOfType(pUnkSink))
				throw new COMException("Sink does not implement " + SourceInterface.Name, CONNECT_E_CANNOTCONNECT);
			lock (sinks)
			{
				pdwCookie = ++lastCookie;
				sinks.Add(pdwCookie, pUnkSink);
			}
		}

		public void Unadvise(int dwCookie)
		{
			lock (sinks)
			{
				if (!sinks.Remove(dwCookie))
					throw new COMException("No connection " + dwCookie, CONNECT_E_NOCONNECTION);
			}
		}

		public void GetConnectionInterface(out Guid pIID)
		{
			throw new NotImplementedException();
		}

		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
		{
			throw new NotImplementedException();
		}

		public void EnumConnections(out IEnumConnections ppEnum)
		{
			throw new NotImplementedException();
		}
	}
}
