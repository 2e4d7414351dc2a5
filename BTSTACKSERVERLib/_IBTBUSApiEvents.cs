using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("6B6F47A8-4647-4221-AF76-DEE2011B4B03")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTBUSApiEvents
    {
        [DispId(1)]
        void OnResponse(object response, int code);

        [DispId(2)]
        void OnActiveSyncState(object device, int state);
    }
}
