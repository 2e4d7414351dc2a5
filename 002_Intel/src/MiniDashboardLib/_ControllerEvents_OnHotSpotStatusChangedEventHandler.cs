namespace MiniDashboardLib {
	
	
	/// <summary>
	/// Hotspot state uses the same four-state switch enum as the radio events.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib._IControllerEvents_OnHotSpotStatusChangedEventHandler")]
	public delegate void _IControllerEvents_OnHotSpotStatusChangedEventHandler(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus) ;
}
