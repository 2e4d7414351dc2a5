namespace MiniDashboardLib {
	
	
	/// <summary>
	/// The sender is an IDispatch object, and the PIN to show arrives as a BSTR.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib._IControllerEvents_OnDisplayWpsPINEventHandler")]
	public delegate void _IControllerEvents_OnDisplayWpsPINEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object sender, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pin) ;
}
