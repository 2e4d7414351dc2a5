/*
 * Declares the callback that delivers vCard data as a length plus a string.
 */
namespace BTSTACKSERVERLib
{
    public delegate void _IBTSecurityCallbackEvents_BTSync0VcfEventCallbackEventHandler(object addr, object device, object CallbackCtx, int VcfDataLen, string VcfData);
}
