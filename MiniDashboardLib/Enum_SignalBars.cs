/*
 * Signal strength as a bar count from 0 to 5, with -1 marking an error.
 */
namespace MiniDashboardLib {
	
	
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
