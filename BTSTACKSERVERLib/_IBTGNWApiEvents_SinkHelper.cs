/*
 * COM sink for the single StateChange event. It forwards all five arguments, including the
 * callback token, to m_StateChangeDelegate when that delegate is set and drops the call otherwise.
 * The event provider creates each sink, stores the Advise cookie in m_dwCookie and later passes
 * that cookie to Unadvise.
 */
namespace BTSTACKSERVERLib
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security.Permissions;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public sealed class _IBTGNWApiEvents_SinkHelper : _IBTGNWApiEvents
    {
        [ComVisible(true)]
        public _IBTGNWApiEvents_StateChangeEventHandler m_StateChangeDelegate;
        [ComVisible(true)]
        public int m_dwCookie;

        internal _IBTGNWApiEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_StateChangeDelegate = null;
        }

        [ComVisible(true)]
        public void StateChange(object Service, object EventID, object Value1, object Value2, uint dwCallbackToken)
        {
            // The null check lets a call that arrives before the delegate is assigned return
            // without error.
            if (this.m_StateChangeDelegate != null)
            {
                this.m_StateChangeDelegate(Service, EventID, Value1, Value2, dwCallbackToken);
            }
        }
    }
}
