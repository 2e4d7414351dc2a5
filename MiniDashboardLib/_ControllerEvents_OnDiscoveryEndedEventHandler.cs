/*
 * Parameterless callback signalling that discovery has ended; it pairs with OnDiscoveryStarted.
 */
namespace MiniDashboardLib {
	
	
	public delegate void _IControllerEvents_OnDiscoveryEndedEventHandler() ;
}
