/*
 * Drives one service: connect and disconnect, read its type, UUID, owning device and connection
 * state, and send raw bytes. Only sending is declared here; the receiving side in this library is
 * the OnReceiveBytes callback on _IServiceEvents.
 */
namespace MiniDashboardLib {
	
	
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("A400D3D1-DDA7-4775-9A34-C5811E1E04BE")]
	public interface IService {
		
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		void Connect() ;
		
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		void Disconnect() ;
		
		MiniDashboardLib.Enum_ServiceType ServiceType {
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			get;
		}
		
		string UUID {
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			get;
		}
		
		/// <summary>
		/// Returns the Device class type, marshalled as a plain interface pointer.
		/// </summary>
		MiniDashboardLib.Device Device {
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[System.Runtime.InteropServices.DispIdAttribute(6)]
			get;
		}
		
		MiniDashboardLib.Enum_ConnectionStatus ConnectionStatus {
			[System.Runtime.InteropServices.DispIdAttribute(7)]
			get;
		}
		
		/// <summary>
		/// The byte array crosses COM as a SafeArray of VT_UI1, and the outcome comes back as an
		/// Enum_EngineError return value rather than through an out parameter.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(8)]
		MiniDashboardLib.Enum_EngineError SendBytes([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] byte[] bytes) ;
		
		bool IsIPConnected {
			[System.Runtime.InteropServices.DispIdAttribute(9)]
			get;
		}
	}
}
