/*
 * Service kinds with explicit, non-contiguous values: 97 to 99, 0 for the basic connection, and
 * 101 to 104, so casting any other integer gives an unnamed value.
 */
namespace MiniDashboardLib {
	
	
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib.Enum_ServiceType")]
	public enum Enum_ServiceType {
		
		InactiveService = 97,
		
		UnknownServiceType = 98,
		
		PersistentCommunications = 99,
		
		BasicP2PConnection = 0,
		
		Chat = 101,
		
		FileSharing = 102,
		
		ScreenSharing = 103,
		
		Laplink = 104,
	}
}
