/*
 * Declares the sync conflict callback: client record id, server record and length, and the final
 * resolution value.
 */
namespace BTSTACKSERVERLib
{
    public delegate void _IBTSecurityCallbackEvents_BTSyncConflictEventCallbackEventHandler(object addr, object device, object CallbackCtx, int ClientRecordID, object ServerRecord, int ServerRecLen, int FinalConflictResolution);
}
