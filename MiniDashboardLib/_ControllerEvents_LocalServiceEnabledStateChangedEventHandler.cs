/*
 * Callback reporting that a local service type became enabled or disabled.
 */
namespace MiniDashboardLib {
	
	
	public delegate void _IControllerEvents_LocalServiceEnabledStateChangedEventHandler(MiniDashboardLib.Enum_ServiceType serviceID, bool IsEnabled) ;
}
