namespace MiniDashboardLib {
	
	
	/// <summary>
	/// Reports whether the wireless adapter is present, with the shared four-state switch enum.
	/// </summary>
	public delegate void _IControllerEvents_OnAdapterAvailableStatusChangedEventHandler(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus) ;
}
