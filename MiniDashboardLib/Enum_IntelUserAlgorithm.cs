/*
 * Two-valued key-format choice: hex key is 0, passphrase is 1.
 */
namespace MiniDashboardLib {
	
	
	public enum Enum_IntelUserAlgorithm {
		
		IntelUserAlgorithm_HexKey = 0,
		
		IntelUserAlgorithm_Passphrase = 1,
	}
}
