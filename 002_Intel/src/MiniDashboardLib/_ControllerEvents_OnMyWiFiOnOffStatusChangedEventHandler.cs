namespace MiniDashboardLib {
	
	
	/// <summary>
	/// Shares the four-state switch enum with the radio and hotspot events.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib._IControllerEvents_OnMyWiFiOnOffStatusChangedEventHandler")]
	public delegate void _IControllerEvents_OnMyWiFiOnOffStatusChangedEventHandler(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus) ;
}
