/*
 * Declares the FTP server event callback: event code, peer, context, info value and event text.
 */
namespace BTSTACKSERVERLib
{
    public delegate void _IBTSecurityCallbackEvents_BTFTPServerEventCallbackEventHandler(int Event, object addr, object device, object CallbackCtx, uint CallbackInfo, string EventData);
}
