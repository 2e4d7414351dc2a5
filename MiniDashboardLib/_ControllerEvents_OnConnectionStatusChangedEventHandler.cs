/*
 * Callback giving the IDispatch object whose connection status changed, together with its new
 * status.
 */
namespace MiniDashboardLib {
	
	
	public delegate void _IControllerEvents_OnConnectionStatusChangedEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object sender, MiniDashboardLib.Enum_ConnectionStatus newStatus) ;
}
