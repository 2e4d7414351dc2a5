/*
 * Reports a new hotspot state as an Enum_OnOffSwitchStatus value.
 */
namespace MiniDashboardLib {
	
	
	public delegate void _IControllerEvents_OnHotSpotStatusChangedEventHandler(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus) ;
}
