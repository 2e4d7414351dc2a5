/*
 * Reports a new software radio state as an Enum_OnOffSwitchStatus value.
 */
namespace MiniDashboardLib {
	
	
	public delegate void _IControllerEvents_OnSoftwareRadioStatusChangedEventHandler(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus) ;
}
