/*
 * Declares the PIN-code request callback, which carries address, device, context and a response
 * string.
 */
using System.Timers;

namespace BTSTACKSERVERLib
{
    public delegate void _IBTSecurityCallbackEvents_BTPINCodeRequestEventHandler(object addr, object device, object CallbackCtx, string response);

}
