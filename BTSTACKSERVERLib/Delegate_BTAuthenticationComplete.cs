/*
 * Declares the callback shape for authentication-complete events, reporting success as an int.
 */
namespace BTSTACKSERVERLib
{
    public delegate void _IBTSecurityCallbackEvents_BTAuthenticationCompleteEventHandler(object addr, object device, object CallbackCtx, int success);
}
