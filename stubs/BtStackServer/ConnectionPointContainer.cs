// Stand-in for the Bluetooth stack's COM server (the object behind the BTSTACKSERVERLib API classes)
// as an event source: the connection point container a provider receives in its constructor. It
// offers one connection point for each source interface it is made with, found by that interface's
// Guid, as IConnectionPointContainer.FindConnectionPoint does; an unknown IID fails with
// CONNECT_E_NOCONNECTION. The API calls themselves need the real server and are not stood in for.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace BtStackServer
{
	public class ConnectionPointContainer : IConnectionPointContainer
	{
		const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
		readonly List<ConnectionPoint> points = new List<ConnectionPoint>();

		public ConnectionPointContainer(params Type[] sourceInterfaces)
		{
			foreach (Type sourceInterface in sourceInterfaces)
				points.Add(new ConnectionPoint(sourceInterface));
		}

		/// <summary>The connection point of one source interface, to raise its events.</summary>
		public ConnectionPoint this[Type sourceInterface]
		{
			get { return points.Find(p => p.SourceInterface == sourceInterface); }
		}

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			Guid iid = riid;
			ppCP = points.Find(p => p.SourceInterface.GUID == iid);
			if (ppCP == null)
				throw new COMException("No connection point for " + iid, CONNECT_E_NOCONNECTION);
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
		{
			throw new NotImplementedException();
		}
	}
}
