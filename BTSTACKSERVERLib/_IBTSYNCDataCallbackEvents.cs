using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("A7ABCF2E-9E17-46A4-BD24-A8523C9A0123")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTSYNCDataCallbackEvents
    {
        [DispId(1)]
        void OnDataRequest(int srcType, object pdata, string dataSize, int OpID);
    }
}
