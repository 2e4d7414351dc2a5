using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface of the server; its Guid is the connection point the provider asks
    /// for, and the server calls the advised sink helper through these DispIds.
    /// </summary>
    [Guid("B859B348-5D09-4138-9E0F-EAA14EA9AA3F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBtwHeadsetIfEvents
    {
        [DispId(1)]
        void AcceptPhone();

        [DispId(2)]
        void SetAudioRouting(int routing);

        [DispId(3)]
        void Call([MarshalAs(UnmanagedType.BStr)] string number);

        [DispId(4)]
        void DisconnectAllCalls();

        [DispId(5)]
        void SendDTMF(int digit);

        [DispId(6)]
        void SetCallHold(int action);

        [DispId(7)]
        void GetSubscriberNumber(ref string number);

        [DispId(8)]
        void GetNetStatus(ref int status);

        [DispId(9)]
        void HeadsetConnectionStateChanged(int state);

        [DispId(10)]
        void GetCurrentCalls(ref int count);

        [DispId(11)]
        void GetNetworkOperator(ref string operatorName);

        [DispId(12)]
        void GetPhoneBookCount(int bookType, ref int count);

        [DispId(13)]
        void GetPhoneBookContacts(ref int count);

        [DispId(14)]
        void GetPhoneBookSpeedDials(ref int count);

        [DispId(15)]
        void GetPhoneBookLogs(int logType, ref int count);
    }
}
