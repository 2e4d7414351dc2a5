/*
 * Reports a new ICS enabled state as an Enum_OnOffSwitchStatus value.
 */
namespace MiniDashboardLib {
	
	
	public delegate void _IControllerEvents_OnICSEnabledStatusChangedEventHandler(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus) ;
}
