namespace MiniDashboardLib {
	
	
	/// <summary>
	/// Verbose is -1, below Info, and Disable is 99, so a threshold comparison ranks them
	/// correctly.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib.Enum_LogEntrySeverity")]
	public enum Enum_LogEntrySeverity {
		
		LogVerbose = -1,
		
		LogInfo = 0,
		
		LogWarning = 1,
		
		LogError = 2,
		
		LogFatal = 3,
		
		LogDisable = 99,
	}
}
