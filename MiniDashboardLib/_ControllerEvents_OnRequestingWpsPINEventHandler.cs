namespace MiniDashboardLib {
	
	
	/// <summary>
	/// The sender is an IDispatch object; the handler must assign the out PIN, which arrives back
	/// as a BSTR.
	/// </summary>
	public delegate void _IControllerEvents_OnRequestingWpsPINEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object sender, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pin) ;
}
