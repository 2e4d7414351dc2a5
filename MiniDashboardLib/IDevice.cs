/*
 * Reads a device's identity strings, category codes, operating mode, connection and signal state,
 * and its list of services, and lets callers write a few flags such as favorite, blocked, sync,
 * icon and WPS PIN. Each member is reached by its DispId, and every getter/setter pair shares one
 * DispId so that COM treats the two as a single property. Strings cross as BSTRs in both
 * directions.
 */
namespace MiniDashboardLib {
	
	
	/// <summary>
	/// With no InterfaceType attribute this ComImport interface is dual, callable by vtable as well
	/// as by DispId, so the declaration order fixes the vtable slots and members must not be
	/// reordered or inserted.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("5E7CB340-349A-4CB4-BCE7-DAEA08535D63")]
	public interface IDevice {
		
		string DeviceUID {
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			get;
		}
		
		string Name {
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			get;
		}
		
		string FriendlyName {
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Category and Subcategory are read-only signed 16-bit codes with no enum mapping in this
		/// library.
		/// </summary>
		short Category {
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			get;
		}
		
		short Subcategory {
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			get;
		}
		
		/// <summary>
		/// Comes back as a SafeArray of IDispatch pointers, so each element is a COM object typed
		/// as object that callers must cast, for example to IService, before use.
		/// </summary>
		object[] Services {
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_DISPATCH)]
			[System.Runtime.InteropServices.DispIdAttribute(6)]
			get;
		}
		
		string OUI {
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.InteropServices.DispIdAttribute(7)]
			get;
		}
		
		MiniDashboardLib.Enum_OperatingMode OperatingMode {
			[System.Runtime.InteropServices.DispIdAttribute(8)]
			get;
		}
		
		MiniDashboardLib.Enum_ConnectionStatus ConnectionStatus {
			[System.Runtime.InteropServices.DispIdAttribute(10)]
			get;
		}
		
		bool IsFavorite {
			[System.Runtime.InteropServices.DispIdAttribute(12)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(12)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		bool IsBlocked {
			[System.Runtime.InteropServices.DispIdAttribute(13)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(13)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		uint IconID {
			[System.Runtime.InteropServices.DispIdAttribute(14)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(14)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		/// <summary>
		/// Takes a single Enum_WPSConfigMethod value and answers with a bool, so each method is
		/// queried separately.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(15)]
		bool SupportsWPSConfigMethod(MiniDashboardLib.Enum_WPSConfigMethod eWPSConfigMethod) ;
		
		string WpsPIN {
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.InteropServices.DispIdAttribute(16)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(16)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		bool IsMe {
			[System.Runtime.InteropServices.DispIdAttribute(17)]
			get;
		}
		
		bool IsDiscovered {
			[System.Runtime.InteropServices.DispIdAttribute(18)]
			get;
		}
		
		/// <summary>
		/// Yields -1 (RSSILevelError) or a bar count from 0 to 5, as defined by Enum_SignalBars.
		/// </summary>
		MiniDashboardLib.Enum_SignalBars SignalBars {
			[System.Runtime.InteropServices.DispIdAttribute(19)]
			get;
		}
		
		bool IsSync {
			[System.Runtime.InteropServices.DispIdAttribute(21)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(21)]
			[param: System.Runtime.InteropServices.InAttribute()]
			set;
		}
		
		string IPAddress {
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.InteropServices.DispIdAttribute(22)]
			get;
		}
		
		bool IsP2PConnected {
			[System.Runtime.InteropServices.DispIdAttribute(23)]
			get;
		}
	}
}
