/*
 * Reports a new hardware radio state as an Enum_OnOffSwitchStatus value.
 */
namespace MiniDashboardLib {
	
	
	public delegate void _IControllerEvents_OnHardwareRadioStatusChangedEventHandler(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus) ;
}
