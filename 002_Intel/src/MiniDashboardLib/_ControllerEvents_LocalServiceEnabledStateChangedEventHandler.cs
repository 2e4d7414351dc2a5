namespace MiniDashboardLib {
	
	
	/// <summary>
	/// The enabled flag applies to the one local service type named, not to every service.
	/// </summary>
	[System.Runtime.InteropServices.TypeIdentifierAttribute("5275D8E7-D292-470F-B7F2-90136EE25A5C", "MiniDashboardLib._IControllerEvents_LocalServiceEnabledStateChangedEventHandler" +
	    "")]
	public delegate void _IControllerEvents_LocalServiceEnabledStateChangedEventHandler(MiniDashboardLib.Enum_ServiceType serviceID, bool IsEnabled) ;
}
