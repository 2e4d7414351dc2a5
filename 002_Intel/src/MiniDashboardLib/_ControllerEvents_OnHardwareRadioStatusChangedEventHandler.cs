namespace MiniDashboardLib {
	
	
	/// <summary>
	/// Reports the physical radio switch with the shared four-state switch enum.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib._IControllerEvents_OnHardwareRadioStatusChangedEventHandler")]
	public delegate void _IControllerEvents_OnHardwareRadioStatusChangedEventHandler(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus) ;
}
