using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("AF4AE518-AC6D-45CA-BC26-AEF13692CDCF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTGNWApiEvents
    {
        [DispId(1)]
        void StateChange(object Service, object EventID, object Value1, object Value2, uint dwCallbackToken);
    }
}
