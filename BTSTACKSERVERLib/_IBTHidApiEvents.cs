using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("811B402D-5FCA-4AD1-8CE3-AF0F577E549E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTHidApiEvents
    {
        [DispId(1)]
        void StateChanged(object device, int state, int result);
    }
}
