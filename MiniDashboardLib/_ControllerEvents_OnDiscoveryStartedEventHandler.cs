/*
 * Parameterless callback for the start of discovery; handlers receive no state and must query it
 * themselves.
 */
namespace MiniDashboardLib {
	
	
	public delegate void _IControllerEvents_OnDiscoveryStartedEventHandler() ;
}
