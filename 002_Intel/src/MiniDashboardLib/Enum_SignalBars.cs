namespace MiniDashboardLib {
	
	
	/// <summary>
	/// -1 reports an error; 0 to 5 are bar counts and can be compared numerically.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib.Enum_SignalBars")]
	public enum Enum_SignalBars {
		
		RSSILevelError = -1,
		
		RSSILevelZero = 0,
		
		RSSILevelOne = 1,
		
		RSSILevelTwo = 2,
		
		RSSILevelThree = 3,
		
		RSSILevelFour = 4,
		
		RSSILevelFive = 5,
	}
}
