/*
 * Declares one delegate type per headset interface event; the ones with an out parameter let a
 * handler send a value back to whoever raised the event.
 */
namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBtwHeadsetIfEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBtwHeadsetIfEvents_AcceptPhoneEventHandler();

    public delegate void _IBtwHeadsetIfEvents_SetAudioRoutingEventHandler(int routing);

    public delegate void _IBtwHeadsetIfEvents_CallEventHandler(string number);

    public delegate void _IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler();

    public delegate void _IBtwHeadsetIfEvents_SendDTMFEventHandler(int digit);

    public delegate void _IBtwHeadsetIfEvents_SetCallHoldEventHandler(int action);

    /// <summary>
    /// As with any out parameter, each handler must assign number before returning; with several
    /// handlers attached, the caller sees the value set by the last one invoked.
    /// </summary>
    public delegate void _IBtwHeadsetIfEvents_GetSubscriberNumberEventHandler(out string number);

    public delegate void _IBtwHeadsetIfEvents_GetNetStatusEventHandler(out int status);

    public delegate void _IBtwHeadsetIfEvents_HeadsetConnectionStateChangedEventHandler(int state);

    public delegate void _IBtwHeadsetIfEvents_GetCurrentCallsEventHandler(out int count);

    public delegate void _IBtwHeadsetIfEvents_GetNetworkOperatorEventHandler(out string operatorName);

    /// <summary>
    /// bookType goes in and count comes back, so the handler both receives and returns a value.
    /// </summary>
    public delegate void _IBtwHeadsetIfEvents_GetPhoneBookCountEventHandler(int bookType, out int count);

    public delegate void _IBtwHeadsetIfEvents_GetPhoneBookContactsEventHandler(out int count);

    public delegate void _IBtwHeadsetIfEvents_GetPhoneBookSpeedDialsEventHandler(out int count);

    public delegate void _IBtwHeadsetIfEvents_GetPhoneBookLogsEventHandler(int logType, out int count);
}
