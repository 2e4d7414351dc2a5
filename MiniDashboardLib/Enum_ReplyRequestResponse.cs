/*
 * Answers that a reply-request handler hands back through its out parameter: 0 for no response,
 * then 1 to 11 for dialog-style choices such as OK, Cancel or Yes.
 */
namespace MiniDashboardLib {
	
	
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib.Enum_ReplyRequestResponse")]
	public enum Enum_ReplyRequestResponse {
		
		Reply_NORESPONSE = 0,
		
		Reply_IDOK = 1,
		
		Reply_IDCANCEL = 2,
		
		Reply_IDABORT = 3,
		
		Reply_IDRETRY = 4,
		
		Reply_IDIGNORE = 5,
		
		Reply_IDYES = 6,
		
		Reply_IDNO = 7,
		
		Reply_IDCLOSE = 8,
		
		Reply_IDHELP = 9,
		
		Reply_IDTRYAGAIN = 10,
		
		Reply_IDCONTINUE = 11,
	}
}
