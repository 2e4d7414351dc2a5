/*
 * Declares the OPP server event callback; unlike the FTP one, its event data is an object.
 */
namespace BTSTACKSERVERLib
{
    public delegate void _IBTSecurityCallbackEvents_BTOPPServerEventCallbackEventHandler(int Event, object addr, object device, object CallbackCtx, uint CallbackInfo, object EventData);
}
