/*
 * Callback for a change in the device list, carrying three arrays: added, removed and changed
 * devices. Each array crosses COM as a SafeArray of IDispatch pointers, so its elements are COM
 * objects typed as object that handlers cast, for example to IDevice.
 */
namespace MiniDashboardLib {
	
	
	public delegate void _IControllerEvents_DeviceListChangedEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_DISPATCH)] object[] addedDevices, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_DISPATCH)] object[] removedDevices, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_DISPATCH)] object[] changedDevices) ;
}
