namespace MiniDashboardLib {
	
	
	/// <summary>
	/// Values come from declaration order, 0 through 6, so new members may only be appended.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib.Enum_OperatingMode")]
	public enum Enum_OperatingMode {
		
		OpModeUnknown,
		
		OpModeUnavailable,
		
		OpModeGroupOwner,
		
		OpModeStation,
		
		OpModeDevice,
		
		OpModeTransition,
		
		OpModeLegacy,
	}
}
