/*
 * Exposes the _IServiceEvents callback as a .NET OnReceiveBytes event; it shares that interface's
 * GUID, so subscribing hooks the same COM source interface.
 */
namespace MiniDashboardLib {
	
	
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("D6701A7D-E2A3-4DEF-880B-C572F57D86B0")]
	[System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(MiniDashboardLib._IServiceEvents), typeof(MiniDashboardLib._IServiceEvents))]
	public interface _IServiceEvents_Event {
		
		event MiniDashboardLib._IServiceEvents_OnReceiveBytesEventHandler OnReceiveBytes;
	}
}
