namespace MiniDashboardLib {
	
	
	/// <summary>
	/// The handler must assign the out response; Reply_NORESPONSE (0) is the value for giving no
	/// answer.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib._IControllerEvents_OnReplyRequestedEventHandler")]
	public delegate void _IControllerEvents_OnReplyRequestedEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object sender, MiniDashboardLib.Enum_ReplyRequestType requestType, out MiniDashboardLib.Enum_ReplyRequestResponse response) ;
}
