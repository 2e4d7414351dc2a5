using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("BB360341-57A7-4D99-86A8-970F40E30DED")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTDUNApiEvents
    {
        [DispId(1)]
        void StateChange(object Event, object StateMask, object BatteryLevel, object SignalStrength, short RoamStatus, uint dwBearerTechnology);
    }
}
