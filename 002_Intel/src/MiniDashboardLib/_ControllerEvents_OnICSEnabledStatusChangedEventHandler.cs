namespace MiniDashboardLib {
	
	
	/// <summary>
	/// Sharing state uses the same switch enum, so Unknown and Error must be handled too.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib._IControllerEvents_OnICSEnabledStatusChangedEventHandler")]
	public delegate void _IControllerEvents_OnICSEnabledStatusChangedEventHandler(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus) ;
}
