namespace MiniDashboardLib {
	
	
	/// <summary>
	/// The reason arrives as a bare short with no enum to decode it.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib._IControllerEvents_OnAddingLegacyDeviceFailedEventHandler")]
	public delegate void _IControllerEvents_OnAddingLegacyDeviceFailedEventHandler(short reason) ;
}
