using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("E313EAEB-CB42-4C24-82BC-460F5E13208B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTSYNCApiEvents
    {
        [DispId(1)]
        void OnSynchronize(System.Object data, System.Int32 status);

        [DispId(2)]
        void OnProgress(System.Object data, System.Int32 current, System.Int32 total, System.Int32 step, System.Int32 stage);

        [DispId(3)]
        void OnAbort(System.Int32 reason);

        [DispId(4)]
        void OnObject(System.Object data, System.Int32 objectType, System.Int32 index, System.String name);
    }
}
