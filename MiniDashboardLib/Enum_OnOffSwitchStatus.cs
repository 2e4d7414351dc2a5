/*
 * Four-state switch reading, implicitly numbered 0 to 3, carried by the radio, hotspot, ICS and
 * MyWiFi status events.
 */
namespace MiniDashboardLib {
	
	
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib.Enum_OnOffSwitchStatus")]
	public enum Enum_OnOffSwitchStatus {
		
		SwitchUnknown,
		
		SwitchOn,
		
		SwitchOff,
		
		SwitchError,
	}
}
