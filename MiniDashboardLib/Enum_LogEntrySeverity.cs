/*
 * Log severities ordered from Verbose (-1) up to Fatal (3), with LogDisable at 99 above all of
 * them.
 */
namespace MiniDashboardLib {
	
	
	public enum Enum_LogEntrySeverity {
		
		LogVerbose = -1,
		
		LogInfo = 0,
		
		LogWarning = 1,
		
		LogError = 2,
		
		LogFatal = 3,
		
		LogDisable = 99,
	}
}
