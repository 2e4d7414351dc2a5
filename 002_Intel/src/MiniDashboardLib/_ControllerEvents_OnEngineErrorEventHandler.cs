namespace MiniDashboardLib {
	
	
	/// <summary>
	/// The sender arrives as IDispatch, and the error uses the same enum that SendBytes returns.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib._IControllerEvents_OnEngineErrorEventHandler")]
	public delegate void _IControllerEvents_OnEngineErrorEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object sender, MiniDashboardLib.Enum_EngineError error) ;
}
