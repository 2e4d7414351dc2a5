/*
 * Callback for a successful legacy-device add. It passes the SSID, MAC address, name, model,
 * friendly name and OUI as BSTR strings, plus unsigned 16-bit category and subcategory codes and
 * an ExcludeDevice flag. COM matches the arguments by position, so the parameter order must not
 * change.
 */
namespace MiniDashboardLib {
	
	
	public delegate void _IControllerEvents_OnAddingLegacyDeviceSucceededEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SSID, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DeviceMACAddress, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DeviceName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DeviceModel, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DeviceFriendlyName, ushort DeviceCategory, ushort DeviceSubcategory, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string OUI, bool ExcludeDevice) ;
}
