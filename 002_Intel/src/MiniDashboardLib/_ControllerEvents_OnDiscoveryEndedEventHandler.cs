namespace MiniDashboardLib {
	
	
	/// <summary>
	/// Takes no arguments, so the device list must be read separately once discovery ends.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib._IControllerEvents_OnDiscoveryEndedEventHandler")]
	public delegate void _IControllerEvents_OnDiscoveryEndedEventHandler() ;
}
