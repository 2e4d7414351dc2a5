namespace MiniDashboardLib {
	
	
	/// <summary>
	/// Reports whether the wireless adapter is present, with the shared four-state switch enum.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib._IControllerEvents_OnAdapterAvailableStatusChangedEventHandler")]
	public delegate void _IControllerEvents_OnAdapterAvailableStatusChangedEventHandler(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus) ;
}
