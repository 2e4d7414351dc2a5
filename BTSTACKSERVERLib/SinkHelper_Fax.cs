/*
 * Receives fax StateChange calls from the COM server and forwards them to one managed delegate.
 * The fax event provider creates one helper per handler, advises it on the connection point,
 * stores the returned cookie in m_dwCookie and then sets m_StateChangeDelegate; the helper never
 * changes either field after construction.
 */
using System;
using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Dispatch event interface the fax sink helper is exposed as; the server calls StateChange
    /// through its DispId.
    /// </summary>
    [Guid("631F4EC1-BBC3-11D4-A1FB-0090960218CB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTFaxApiEvents
    {
        /// <summary>
        /// DispId 1 is the identifier the server invokes through IDispatch, so StateChange must
        /// keep it.
        /// </summary>
        [DispId(1)]
        void StateChange(object DeviceAddr, [InAttribute()] object Filename, [InAttribute()] object DestinationFilename, [InAttribute()] object TotalWritten, short RecipID, uint OpType);
    }

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IBTFaxApiEvents_SinkHelper : _IBTFaxApiEvents
    {
        /// <summary>
        /// Null until the provider assigns the handler; while it is null, StateChange returns
        /// without doing anything.
        /// </summary>
        [ComVisible(true)]
        public _IBTFaxApiEvents_StateChangeEventHandler m_StateChangeDelegate;
        /// <summary>
        /// Holds the Advise cookie the provider later passes to Unadvise for this helper.
        /// </summary>
        [ComVisible(true)]
        public int m_dwCookie;

        [ComVisible(true)]
        public void StateChange(object DeviceAddr, [InAttribute()] object Filename, [InAttribute()] object DestinationFilename, [InAttribute()] object TotalWritten, short RecipID, uint OpType)
        {
            if (m_StateChangeDelegate != null)
                m_StateChangeDelegate(DeviceAddr, Filename, DestinationFilename, TotalWritten, RecipID, OpType);
            else
                return;
        }

        internal _IBTFaxApiEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_StateChangeDelegate = null;
        }
    }
}
