namespace MiniDashboardLib {
	
	
	/// <summary>
	/// Software radio state is reported apart from the hardware switch, with the same enum.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib._IControllerEvents_OnSoftwareRadioStatusChangedEventHandler")]
	public delegate void _IControllerEvents_OnSoftwareRadioStatusChangedEventHandler(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus) ;
}
