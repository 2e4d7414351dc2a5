/*
 * IDispatch-only callback interface for received data. The source calls OnReceiveBytes by DispId
 * 1, passing the sending object and the bytes packed in a VARIANT, so handlers get a boxed object
 * and must check its type before using it.
 */
namespace MiniDashboardLib {
	
	
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("D6701A7D-E2A3-4DEF-880B-C572F57D86B0")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface _IServiceEvents {
		
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		void OnReceiveBytes([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object sender, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object bytes) ;
	}
}
