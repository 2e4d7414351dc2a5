namespace MiniDashboardLib {
	
	
	/// <summary>
	/// The sender is an IDispatch object, and the PIN to show arrives as a BSTR.
	/// </summary>
	public delegate void _IControllerEvents_OnDisplayWpsPINEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object sender, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pin) ;
}
