namespace MiniDashboardLib {
	
	
	/// <summary>
	/// Follows _IServiceEvents.OnReceiveBytes: the bytes arrive as a VARIANT object.
	/// </summary>
	public delegate void _IServiceEvents_OnReceiveBytesEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object sender, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object bytes) ;
}
