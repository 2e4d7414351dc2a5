namespace MiniDashboardLib {
	
	
	/// <summary>
	/// Follows _IServiceEvents.OnReceiveBytes: the bytes arrive as a VARIANT object.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib._IServiceEvents_OnReceiveBytesEventHandler")]
	public delegate void _IServiceEvents_OnReceiveBytesEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object sender, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object bytes) ;
}
