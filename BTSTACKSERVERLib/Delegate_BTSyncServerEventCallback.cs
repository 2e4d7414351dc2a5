/*
 * Declares the sync server event callback, shaped like the FTP server one with string event data.
 */
namespace BTSTACKSERVERLib
{
    public delegate void _IBTSecurityCallbackEvents_BTSyncServerEventCallbackEventHandler(int Event, object addr, object device, object CallbackCtx, uint CallbackInfo, string EventData);
}
