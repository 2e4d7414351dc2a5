/*
 * Callback giving the IDispatch sender of an engine error together with its Enum_EngineError
 * value.
 */
namespace MiniDashboardLib {
	
	
	public delegate void _IControllerEvents_OnEngineErrorEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object sender, MiniDashboardLib.Enum_EngineError error) ;
}
