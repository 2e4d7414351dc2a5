namespace MiniDashboardLib {
	
	
	/// <summary>
	/// The explicit values 0 and 1 must match the component's type library.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib.Enum_IntelUserAlgorithm")]
	public enum Enum_IntelUserAlgorithm {
		
		IntelUserAlgorithm_HexKey = 0,
		
		IntelUserAlgorithm_Passphrase = 1,
	}
}
