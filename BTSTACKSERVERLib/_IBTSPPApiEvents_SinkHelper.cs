/*
 * COM sink for the StateChange event. It forwards the four event objects, the short and the
 * callback token to m_StateChangeDelegate when that delegate is set, and ignores the call
 * otherwise. The event provider fills in m_StateChangeDelegate and records the Advise cookie in
 * m_dwCookie so it can later unregister the sink.
 */
namespace BTSTACKSERVERLib
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security.Permissions;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public sealed class _IBTSPPApiEvents_SinkHelper : _IBTSPPApiEvents
    {
        [ComVisible(true)]
        public _IBTSPPApiEvents_StateChangeEventHandler m_StateChangeDelegate;
        [ComVisible(true)]
        public int m_dwCookie;

        internal _IBTSPPApiEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_StateChangeDelegate = null;
        }

        [ComVisible(true)]
        public void StateChange(object InEvent, object InValue1, object InValue2, object InValue3, short WildCard, int dwCallbackToken)
        {
            if (this.m_StateChangeDelegate != null)
            {
                // The delegate's parameter order must match this callback's order: four objects,
                // then the short, then the int token.
                this.m_StateChangeDelegate(InEvent, InValue1, InValue2, InValue3, WildCard, dwCallbackToken);
            }
        }
    }
}
