/*
 * Request kinds 1 to 3 passed to reply-request handlers; no member has the value 0.
 */
namespace MiniDashboardLib {
	
	
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib.Enum_ReplyRequestType")]
	public enum Enum_ReplyRequestType {
		
		ConnectToService = 1,
		
		ConnectToServiceDiffGroup = 2,
		
		IsDashboardReady = 3,
	}
}
