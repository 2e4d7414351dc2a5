/*
 * WPS configuration methods in which USBA through Keypad each use one distinct bit, 1 to 256, so
 * any one of them can be tested by masking.
 */
namespace MiniDashboardLib {
	
	
	public enum Enum_WPSConfigMethod {
		
		WPSConfigMethodNone = 0,
		
		WPSConfigMethodUSBA = 1,
		
		WPSConfigMethodEthernet = 2,
		
		WPSConfigMethodLabel = 4,
		
		WPSConfigMethodDisplay = 8,
		
		WPSConfigMethodExternalNFCToken = 16,
		
		WPSConfigMethodIntegratedNFCToken = 32,
		
		WPSConfigMethodNFCInterface = 64,
		
		WPSConfigMethodPushButton = 128,
		
		WPSConfigMethodKeypad = 256,
		
		WPSConfigMethodMax = 257,
	}
}
