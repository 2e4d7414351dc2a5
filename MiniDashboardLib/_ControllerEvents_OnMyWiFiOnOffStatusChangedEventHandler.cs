/*
 * Reports a new MyWiFi on/off state as an Enum_OnOffSwitchStatus value.
 */
namespace MiniDashboardLib {
	
	
	public delegate void _IControllerEvents_OnMyWiFiOnOffStatusChangedEventHandler(MiniDashboardLib.Enum_OnOffSwitchStatus newStatus) ;
}
