using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("EEBA1324-B56A-4A38-9820-06ED1A2A47D3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTSPPApiEvents
    {
        [DispId(1)]
        void StateChange(object InEvent, object InValue1, object InValue2, object InValue3, short WildCard, int dwCallbackToken);
    }
}
