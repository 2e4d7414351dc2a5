/*
 * Callback carrying only a signed 16-bit reason code for a failed legacy-device add.
 */
namespace MiniDashboardLib {
	
	
	public delegate void _IControllerEvents_OnAddingLegacyDeviceFailedEventHandler(short reason) ;
}
