/*
 * Declares the link-key notification callback, with the key type passed as an object.
 */
namespace BTSTACKSERVERLib
{
    public delegate void _IBTSecurityCallbackEvents_BTLinkKeyNotificationEventHandler(object addr, object device, object CallbackCtx, object keyType);
}
