/*
 * Routes a COM server's dispatch callbacks for security, server and sync events to managed
 * delegates. The interface fixes a DispId for each callback, and a dispatch caller picks the
 * method by that number. The sealed helper implements the interface with one public delegate field
 * per callback plus a cookie field. Each method checks only its own field and, if it is set,
 * forwards its arguments unchanged and in the same order. The fields are public, so outside code
 * sets them after construction; until then every callback returns without effect.
 */
using System;
using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface the security sink is exposed as; the server calls each callback
    /// through its DispId.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("B01B4227-B130-477C-8265-82A29A982816")]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(true)]
    public interface _IBTSecurityCallbackEvents
    {
        /// <summary>
        /// DispIds run from 1 to 10 in declaration order. Calls arrive by number rather than by
        /// position, so moving a member is harmless, but renumbering one routes the server's call
        /// to a different method.
        /// </summary>
        [DispId(1)]
        void BTPINCodeRequest(object addr, object device, object CallbackCtx, string response);
        [DispId(2)]
        void BTAuthorizeRequest(object addr, object device, object CallbackCtx, int profileType, string profileName);
        [DispId(3)]
        void BTAuthenticationComplete(object addr, object device, object CallbackCtx, int success);
        [DispId(4)]
        void BTLinkKeyNotification(object addr, object device, object CallbackCtx, object keyType);
        /// <summary>
        /// This is the only server callback here whose EventData is typed object; the file transfer
        /// and sync server callbacks declare string.
        /// </summary>
        [DispId(5)]
        void BTOPPServerEventCallback(int Event, object addr, object device, object CallbackCtx, uint CallbackInfo, object EventData);
        [DispId(6)]
        void BTFTPServerEventCallback(int Event, object addr, object device, object CallbackCtx, uint CallbackInfo, string EventData);
        [DispId(7)]
        void BTSyncServerEventCallback(int Event, object addr, object device, object CallbackCtx, uint CallbackInfo, string EventData);
        /// <summary>
        /// ServerRecLen arrives beside ServerRecord as its own argument, and nothing in the
        /// interface ties one to the other.
        /// </summary>
        [DispId(8)]
        void BTSyncConflictEventCallback(object addr, object device, object CallbackCtx, int ClientRecordID, object ServerRecord, int ServerRecLen, int FinalConflictResolution);
        /// <summary>
        /// VcfDataLen and VcfData come as separate arguments; the helper forwards both without
        /// comparing the length to the string.
        /// </summary>
        [DispId(9)]
        void BTSync0VcfEventCallback(object addr, object device, object CallbackCtx, int VcfDataLen, string VcfData);
        [DispId(10)]
        void BTSyncDeleteEventCallback(object addr, object device, object CallbackCtx, int ClientRecordID, object DeleteVCF, int VCFLen);
    }

    /// <summary>
    /// One helper can route every security callback; a callback whose delegate is null is dropped.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IBTSecurityCallbackEvents_SinkHelper : _IBTSecurityCallbackEvents
    {
        /// <summary>
        /// Each field is read only by the method of the same callback. Assigning null detaches that
        /// handler, and later calls of that kind are dropped.
        /// </summary>
        [ComVisible(true)]
        public _IBTSecurityCallbackEvents_BTPINCodeRequestEventHandler m_BTPINCodeRequestDelegate;
        /// <summary>
        /// A field may hold a combined delegate; invoking it runs each handler in turn, and an
        /// exception from one skips the rest and propagates out of the callback to the COM caller.
        /// </summary>
        [ComVisible(true)]
        public _IBTSecurityCallbackEvents_BTAuthorizeRequestEventHandler m_BTAuthorizeRequestDelegate;
        [ComVisible(true)]
        public _IBTSecurityCallbackEvents_BTAuthenticationCompleteEventHandler m_BTAuthenticationCompleteDelegate;
        [ComVisible(true)]
        public _IBTSecurityCallbackEvents_BTLinkKeyNotificationEventHandler m_BTLinkKeyNotificationDelegate;
        [ComVisible(true)]
        public _IBTSecurityCallbackEvents_BTOPPServerEventCallbackEventHandler m_BTOPPServerEventCallbackDelegate;
        [ComVisible(true)]
        public _IBTSecurityCallbackEvents_BTFTPServerEventCallbackEventHandler m_BTFTPServerEventCallbackDelegate;
        [ComVisible(true)]
        public _IBTSecurityCallbackEvents_BTSyncServerEventCallbackEventHandler m_BTSyncServerEventCallbackDelegate;
        [ComVisible(true)]
        public _IBTSecurityCallbackEvents_BTSyncConflictEventCallbackEventHandler m_BTSyncConflictEventCallbackDelegate;
        [ComVisible(true)]
        public _IBTSecurityCallbackEvents_BTSync0VcfEventCallbackEventHandler m_BTSync0VcfEventCallbackDelegate;
        /// <summary>
        /// Ten delegate fields match the ten DispIds, one for one, so a new callback needs a field,
        /// a method and a constructor line together.
        /// </summary>
        [ComVisible(true)]
        public _IBTSecurityCallbackEvents_BTSyncDeleteEventCallbackEventHandler m_BTSyncDeleteEventCallbackDelegate;
        /// <summary>
        /// Cookie from Advise, kept so the provider can unadvise this helper.
        /// </summary>
        [ComVisible(true)]
        public int m_dwCookie;

        /// <summary>
        /// A PIN request with no handler attached is ignored.
        /// </summary>
        [ComVisible(true)]
        public void BTPINCodeRequest(object addr, object device, object CallbackCtx, string response)
        {
            // The handler receives the same four arguments in the same order the server sent them.
            if (m_BTPINCodeRequestDelegate != null)
                m_BTPINCodeRequestDelegate(addr, device, CallbackCtx, response);
            else
                return;
        }

        [ComVisible(true)]
        public void BTAuthorizeRequest(object addr, object device, object CallbackCtx, int profileType, string profileName)
        {
            // The method returns void, so whatever the handler decides about profileType and
            // profileName is not handed back to the server through this call.
            if (m_BTAuthorizeRequestDelegate != null)
                m_BTAuthorizeRequestDelegate(addr, device, CallbackCtx, profileType, profileName);
            else
                return;
        }

        [ComVisible(true)]
        public void BTAuthenticationComplete(object addr, object device, object CallbackCtx, int success)
        {
            // success stays an int and is not turned into a bool, so the handler sees the server's
            // raw value.
            if (m_BTAuthenticationCompleteDelegate != null)
                m_BTAuthenticationCompleteDelegate(addr, device, CallbackCtx, success);
            else
                return;
        }

        [ComVisible(true)]
        public void BTLinkKeyNotification(object addr, object device, object CallbackCtx, object keyType)
        {
            // keyType is forwarded as object; any cast to a concrete type is up to the handler.
            if (m_BTLinkKeyNotificationDelegate != null)
                m_BTLinkKeyNotificationDelegate(addr, device, CallbackCtx, keyType);
            else
                return;
        }

        /// <summary>
        /// EventData is passed on untyped here, unlike the file transfer and sync server callbacks,
        /// which pass a string.
        /// </summary>
        [ComVisible(true)]
        public void BTOPPServerEventCallback(int Event, object addr, object device, object CallbackCtx, uint CallbackInfo, object EventData)
        {
            if (m_BTOPPServerEventCallbackDelegate != null)
                m_BTOPPServerEventCallbackDelegate(Event, addr, device, CallbackCtx, CallbackInfo, EventData);
            else
                return;
        }

        [ComVisible(true)]
        public void BTFTPServerEventCallback(int Event, object addr, object device, object CallbackCtx, uint CallbackInfo, string EventData)
        {
            // This callback has the same parameters as the sync server callback but reads its own
            // field, so the two can have different handlers.
            if (m_BTFTPServerEventCallbackDelegate != null)
                m_BTFTPServerEventCallbackDelegate(Event, addr, device, CallbackCtx, CallbackInfo, EventData);
            else
                return;
        }

        [ComVisible(true)]
        public void BTSyncServerEventCallback(int Event, object addr, object device, object CallbackCtx, uint CallbackInfo, string EventData)
        {
            // Only m_BTSyncServerEventCallbackDelegate is read here, so attaching a file transfer
            // handler does not receive sync server events.
            if (m_BTSyncServerEventCallbackDelegate != null)
                m_BTSyncServerEventCallbackDelegate(Event, addr, device, CallbackCtx, CallbackInfo, EventData);
            else
                return;
        }

        [ComVisible(true)]
        public void BTSyncConflictEventCallback(object addr, object device, object CallbackCtx, int ClientRecordID, object ServerRecord, int ServerRecLen, int FinalConflictResolution)
        {
            // All seven arguments, including FinalConflictResolution, go to the handler as passed.
            // The method returns nothing, so no resolution value is sent back from here.
            if (m_BTSyncConflictEventCallbackDelegate != null)
                m_BTSyncConflictEventCallbackDelegate(addr, device, CallbackCtx, ClientRecordID, ServerRecord, ServerRecLen, FinalConflictResolution);
            else
                return;
        }

        [ComVisible(true)]
        public void BTSync0VcfEventCallback(object addr, object device, object CallbackCtx, int VcfDataLen, string VcfData)
        {
            // The handler gets the length and the text separately, in the order the interface
            // declares them.
            if (m_BTSync0VcfEventCallbackDelegate != null)
                m_BTSync0VcfEventCallbackDelegate(addr, device, CallbackCtx, VcfDataLen, VcfData);
            else
                return;
        }

        [ComVisible(true)]
        public void BTSyncDeleteEventCallback(object addr, object device, object CallbackCtx, int ClientRecordID, object DeleteVCF, int VCFLen)
        {
            // DeleteVCF and VCFLen are passed after ClientRecordID, exactly as the server supplies
            // them.
            if (m_BTSyncDeleteEventCallbackDelegate != null)
                m_BTSyncDeleteEventCallbackDelegate(addr, device, CallbackCtx, ClientRecordID, DeleteVCF, VCFLen);
            else
                return;
        }

        /// <summary>
        /// Starts with no handlers and a zero cookie; the provider fills them in after Advise.
        /// </summary>
        internal _IBTSecurityCallbackEvents_SinkHelper()
        {
            m_dwCookie = 0;
            // These assignments match the defaults the runtime already gives, so every callback is
            // a no-op until code outside the class sets its field.
            m_BTPINCodeRequestDelegate = null;
            m_BTAuthorizeRequestDelegate = null;
            m_BTAuthenticationCompleteDelegate = null;
            m_BTLinkKeyNotificationDelegate = null;
            m_BTOPPServerEventCallbackDelegate = null;
            m_BTFTPServerEventCallbackDelegate = null;
            m_BTSyncServerEventCallbackDelegate = null;
            m_BTSyncConflictEventCallbackDelegate = null;
            m_BTSync0VcfEventCallbackDelegate = null;
            m_BTSyncDeleteEventCallbackDelegate = null;
        }
    }
}
