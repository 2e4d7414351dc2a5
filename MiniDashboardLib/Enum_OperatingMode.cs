/*
 * Device operating modes, implicitly numbered 0 to 6, read through IDevice.OperatingMode.
 */
namespace MiniDashboardLib {
	
	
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
