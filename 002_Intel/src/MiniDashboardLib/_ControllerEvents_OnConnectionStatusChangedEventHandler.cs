namespace MiniDashboardLib {
	
	
	/// <summary>
	/// The sender is an IDispatch object, so cast it to the device or service interface before
	/// reading it.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib._IControllerEvents_OnConnectionStatusChangedEventHandler")]
	public delegate void _IControllerEvents_OnConnectionStatusChangedEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object sender, MiniDashboardLib.Enum_ConnectionStatus newStatus) ;
}
