/*
 * Asks a handler for an answer: the sender and request type say what is being asked, and the
 * handler must assign the out response before it returns.
 */
namespace MiniDashboardLib {
	
	
	public delegate void _IControllerEvents_OnReplyRequestedEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object sender, MiniDashboardLib.Enum_ReplyRequestType requestType, out MiniDashboardLib.Enum_ReplyRequestResponse response) ;
}
