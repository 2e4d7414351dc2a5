/*
 * Declares the authorization-request callback, which gets a profile type number and a profile
 * name.
 */
namespace BTSTACKSERVERLib
{
    public delegate void _IBTSecurityCallbackEvents_BTAuthorizeRequestEventHandler(object addr, object device, object CallbackCtx, int profileType, string profileName);
}
