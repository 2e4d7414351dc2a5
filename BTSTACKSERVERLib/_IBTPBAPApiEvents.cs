using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("32E31572-4B66-483A-9122-B060D9221E56")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTPBAPApiEvents
    {
        [DispId(1)]
        void StateChange(object first, object second, object third, int state, int result);

        [DispId(2)]
        void PBAPReadPhonebookComplete(int result, string phonebook, string data, int count);

        [DispId(3)]
        void PhonebookStatusChange(int phonebook, int status, int count);
    }
}
