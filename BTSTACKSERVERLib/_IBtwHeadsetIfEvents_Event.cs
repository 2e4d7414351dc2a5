/*
 * Exposes the headset server's dispatch events to .NET code. Each of the fifteen events has an
 * add_ and a remove_ method, and each takes the delegate type named after that event. The DispIds
 * run from 1 to 15 in the same order as the methods of _IBtwHeadsetIfEvents. The add_ and remove_
 * of one event carry the DispId of the matching dispatch method, and that DispId is what pairs a
 * handler with the call the server makes. Several matching dispatch methods take a ref parameter,
 * which lets the server read back what the sink leaves in it.
 */
using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Adding a handler goes to _IBtwHeadsetIfEvents_EventProvider, which advises a sink helper on the
    /// server's connection point for _IBtwHeadsetIfEvents; removing the handler unadvises it.
    /// </summary>
    [ComEventInterface(typeof(_IBtwHeadsetIfEvents), typeof(_IBtwHeadsetIfEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBtwHeadsetIfEvents_Event
    {
        /// <summary>
        /// Event 1 carries no data, because the matching AcceptPhone call of the server has no
        /// parameters.
        /// </summary>
        [DispId(1)]
        void add_AcceptPhone(_IBtwHeadsetIfEvents_AcceptPhoneEventHandler value);

        [DispId(1)]
        void remove_AcceptPhone(_IBtwHeadsetIfEvents_AcceptPhoneEventHandler value);

        [DispId(2)]
        void add_SetAudioRouting(_IBtwHeadsetIfEvents_SetAudioRoutingEventHandler value);

        [DispId(2)]
        void remove_SetAudioRouting(_IBtwHeadsetIfEvents_SetAudioRoutingEventHandler value);

        [DispId(3)]
        void add_Call(_IBtwHeadsetIfEvents_CallEventHandler value);

        [DispId(3)]
        void remove_Call(_IBtwHeadsetIfEvents_CallEventHandler value);

        [DispId(4)]
        void add_DisconnectAllCalls(_IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler value);

        [DispId(4)]
        void remove_DisconnectAllCalls(_IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler value);

        [DispId(5)]
        void add_SendDTMF(_IBtwHeadsetIfEvents_SendDTMFEventHandler value);

        [DispId(5)]
        void remove_SendDTMF(_IBtwHeadsetIfEvents_SendDTMFEventHandler value);

        [DispId(6)]
        void add_SetCallHold(_IBtwHeadsetIfEvents_SetCallHoldEventHandler value);

        [DispId(6)]
        void remove_SetCallHold(_IBtwHeadsetIfEvents_SetCallHoldEventHandler value);

        /// <summary>
        /// In _IBtwHeadsetIfEvents the subscriber number is passed by ref, so the server can read
        /// back the string left in it.
        /// </summary>
        [DispId(7)]
        void add_GetSubscriberNumber(_IBtwHeadsetIfEvents_GetSubscriberNumberEventHandler value);

        [DispId(7)]
        void remove_GetSubscriberNumber(_IBtwHeadsetIfEvents_GetSubscriberNumberEventHandler value);

        [DispId(8)]
        void add_GetNetStatus(_IBtwHeadsetIfEvents_GetNetStatusEventHandler value);

        [DispId(8)]
        void remove_GetNetStatus(_IBtwHeadsetIfEvents_GetNetStatusEventHandler value);

        /// <summary>
        /// Event 9 passes the new state as an int. Unlike the Get events, it has no ref parameter
        /// to fill.
        /// </summary>
        [DispId(9)]
        void add_HeadsetConnectionStateChanged(_IBtwHeadsetIfEvents_HeadsetConnectionStateChangedEventHandler value);

        [DispId(9)]
        void remove_HeadsetConnectionStateChanged(_IBtwHeadsetIfEvents_HeadsetConnectionStateChangedEventHandler value);

        [DispId(10)]
        void add_GetCurrentCalls(_IBtwHeadsetIfEvents_GetCurrentCallsEventHandler value);

        [DispId(10)]
        void remove_GetCurrentCalls(_IBtwHeadsetIfEvents_GetCurrentCallsEventHandler value);

        [DispId(11)]
        void add_GetNetworkOperator(_IBtwHeadsetIfEvents_GetNetworkOperatorEventHandler value);

        [DispId(11)]
        void remove_GetNetworkOperator(_IBtwHeadsetIfEvents_GetNetworkOperatorEventHandler value);

        /// <summary>
        /// Event 12 passes an input (the book type) and a ref count, so a sink reads one and writes
        /// the other.
        /// </summary>
        [DispId(12)]
        void add_GetPhoneBookCount(_IBtwHeadsetIfEvents_GetPhoneBookCountEventHandler value);

        [DispId(12)]
        void remove_GetPhoneBookCount(_IBtwHeadsetIfEvents_GetPhoneBookCountEventHandler value);

        /// <summary>
        /// Events 13 and 14 take only the ref count, with no book type.
        /// </summary>
        [DispId(13)]
        void add_GetPhoneBookContacts(_IBtwHeadsetIfEvents_GetPhoneBookContactsEventHandler value);

        [DispId(13)]
        void remove_GetPhoneBookContacts(_IBtwHeadsetIfEvents_GetPhoneBookContactsEventHandler value);

        [DispId(14)]
        void add_GetPhoneBookSpeedDials(_IBtwHeadsetIfEvents_GetPhoneBookSpeedDialsEventHandler value);

        [DispId(14)]
        void remove_GetPhoneBookSpeedDials(_IBtwHeadsetIfEvents_GetPhoneBookSpeedDialsEventHandler value);

        /// <summary>
        /// Event 15 works like event 12, with a log type in place of the book type.
        /// </summary>
        [DispId(15)]
        void add_GetPhoneBookLogs(_IBtwHeadsetIfEvents_GetPhoneBookLogsEventHandler value);

        [DispId(15)]
        void remove_GetPhoneBookLogs(_IBtwHeadsetIfEvents_GetPhoneBookLogsEventHandler value);
    }
}
