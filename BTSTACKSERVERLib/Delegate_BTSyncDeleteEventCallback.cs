/*
 * Declares the sync delete callback, passing the client record id and the deleted vCard with its
 * length.
 */
namespace BTSTACKSERVERLib
{
    public delegate void _IBTSecurityCallbackEvents_BTSyncDeleteEventCallbackEventHandler(object addr, object device, object CallbackCtx, int ClientRecordID, object DeleteVCF, int VCFLen);

}
