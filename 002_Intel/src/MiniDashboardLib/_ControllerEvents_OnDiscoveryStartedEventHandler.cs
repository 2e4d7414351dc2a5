namespace MiniDashboardLib {
	
	
	/// <summary>
	/// Takes no arguments; it only marks the start of discovery.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib._IControllerEvents_OnDiscoveryStartedEventHandler")]
	public delegate void _IControllerEvents_OnDiscoveryStartedEventHandler() ;
}
