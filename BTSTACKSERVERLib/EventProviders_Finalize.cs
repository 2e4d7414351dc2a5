/*
 * Each provider's cleanup takes the provider's own monitor, walks its sink helper list, calls
 * Unadvise with every stored cookie on the connection point, and then releases the connection
 * point's runtime callable wrapper. Any exception ends the work silently, and the finally block
 * always gives the lock back. Two providers use a destructor instead, so for them the garbage
 * collector's finalizer thread runs this code.
 */
namespace BTSTACKSERVERLib
{
    /// <summary>
    /// The cleanup half of the event providers: it ends every connection still advised and releases
    /// the connection point. Dispose runs it by name (Finalize), directly or through reflection; the
    /// providers whose Dispose looks it up by reflection have it as their finalizer.
    /// Like a finalizer it lets no exception out.
    /// </summary>
    internal sealed partial class _IBTSYNCDataCallbackEvents_EventProvider
    {
        /// <summary>
        /// Holding this instance's monitor keeps out any other code that locks the same provider
        /// while the list is walked and the connection point is released.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // With no connection point held there is nothing to unadvise or release, so the
                // method only takes and drops the lock.
                if (this.m_ConnectionPoint != null)
                {
                    // Count is read once before the loop; with three sink helpers the loop makes
                    // three Unadvise calls for indexes 0 to 2, and with none it goes straight to
                    // the release.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IBTSYNCDataCallbackEvents_SinkHelper sinkHelper = (_IBTSYNCDataCallbackEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // m_dwCookie identifies that helper's connection to the connection point,
                        // and Unadvise with it ends that one connection only.
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    // The release comes after the loop because every Unadvise call goes through
                    // this connection point.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Runs even after an exception, so the monitor taken at the top is never left
                // held.
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IBTProximityEvents_EventProvider
    {
        /// <summary>
        /// Same order as the other providers: lock, unadvise each sink, release the connection
        /// point, with any failure absorbed by the empty catch.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        // The list holds untyped entries, so each is cast to this provider's
                        // helper type; an entry of another type throws InvalidCastException, which
                        // the catch absorbs and which stops the loop.
                        _IBTProximityEvents_SinkHelper sinkHelper = (_IBTProximityEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    // If any Unadvise above throws, control jumps to the catch and this release is
                    // skipped.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IBTDUNApiEvents_EventProvider
    {
        /// <summary>
        /// The helpers are not removed from m_aEventSinkHelpers here; only their connections are
        /// ended.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IBTDUNApiEvents_SinkHelper sinkHelper = (_IBTDUNApiEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // A COMException from one Unadvise stops the loop, so sinks later in the
                        // list stay advised.
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IBTTraceControlEvents_EventProvider
    {
        /// <summary>
        /// An empty sink list still leads to the release: the loop runs zero times and
        /// ReleaseComObject is called once.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IBTTraceControlEvents_SinkHelper sinkHelper = (_IBTTraceControlEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IBTHAGApiEvents_EventProvider
    {
        /// <summary>
        /// Monitor.Enter is reentrant, so a thread that already holds this provider's lock can call
        /// this without deadlocking.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IBTHAGApiEvents_SinkHelper sinkHelper = (_IBTHAGApiEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    // m_ConnectionPoint is not set to null after the release, so the null check
                    // above does not stop a second call from reaching the loop again.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IBTLAPApiEvents_EventProvider
    {
        /// <summary>
        /// After Unadvise the server stops calling that sink, so LAP state changes no longer reach
        /// the delegates attached through it.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IBTLAPApiEvents_SinkHelper sinkHelper = (_IBTLAPApiEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IBTHSPApiEvents_EventProvider
    {
        /// <summary>
        /// Cleans up HSP subscriptions with the same lock, loop and release; exceptions do not
        /// escape the method.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IBTHSPApiEvents_SinkHelper sinkHelper = (_IBTHSPApiEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IBTSYNCApiEvents_EventProvider
    {
        /// <summary>
        /// The SYNC provider follows the same pattern: one Unadvise per sink helper in list order,
        /// then one ReleaseComObject.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IBTSYNCApiEvents_SinkHelper sinkHelper = (_IBTSYNCApiEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IBTVDPApiEvents_EventProvider
    {
        /// <summary>
        /// For VDP status changes; the cast below expects every entry in the list to be a VDP sink
        /// helper.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IBTVDPApiEvents_SinkHelper sinkHelper = (_IBTVDPApiEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IBTOPPApiEvents_EventProvider
    {
        /// <summary>
        /// Once each cookie is unadvised, OPP progress, push, pull and close events stop arriving
        /// at the handlers attached through those sinks.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IBTOPPApiEvents_SinkHelper sinkHelper = (_IBTOPPApiEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IBTHidApiEvents_EventProvider
    {
        /// <summary>
        /// With a null connection point the sink list is not read at all, so the list may be empty
        /// or hold helpers without effect.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IBTHidApiEvents_SinkHelper sinkHelper = (_IBTHidApiEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IBTFTPApiEvents_EventProvider
    {
        /// <summary>
        /// The FTP provider uses the same steps; a failure in any step is caught and hidden from
        /// the caller.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IBTFTPApiEvents_SinkHelper sinkHelper = (_IBTFTPApiEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IBTFaxApiEvents_EventProvider
    {
        /// <summary>
        /// Same cleanup for the fax events: lock, unadvise by cookie, release, unlock.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IBTFaxApiEvents_SinkHelper sinkHelper = (_IBTFaxApiEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IBTGNWApiEvents_EventProvider
    {
        /// <summary>
        /// GNW cleanup; each stored cookie is passed back unchanged to the same connection point it
        /// belongs to.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IBTGNWApiEvents_SinkHelper sinkHelper = (_IBTGNWApiEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IBTPBAPApiEvents_EventProvider
    {
        /// <summary>
        /// PBAP cleanup; the index loop visits helpers in the order they sit in the list.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IBTPBAPApiEvents_SinkHelper sinkHelper = (_IBTPBAPApiEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IBTSPPApiEvents_EventProvider
    {
        /// <summary>
        /// SPP cleanup: sinks are unadvised one by one before the connection point is released.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IBTSPPApiEvents_SinkHelper sinkHelper = (_IBTSPPApiEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IBtwHeadsetIfEvents_EventProvider
    {
        /// <summary>
        /// Headset interface cleanup; after it, handlers that return values through out parameters
        /// are no longer called by the server.
        /// </summary>
        private void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IBtwHeadsetIfEvents_SinkHelper sinkHelper = (_IBtwHeadsetIfEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IBTGAPEvents_EventProvider
    {
        /// <summary>
        /// Destructor form: the finalizer thread runs it, and it takes the same lock as other
        /// threads, waiting if one of them holds this provider.
        /// </summary>
        ~_IBTGAPEvents_EventProvider()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IBTGAPEvents_SinkHelper sinkHelper = (_IBTGAPEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IBTMApiEvents_EventProvider
    {
        /// <summary>
        /// Also a destructor, run by the finalizer thread unless finalization is suppressed; its
        /// body matches the explicit Finalize methods of the other providers.
        /// </summary>
        ~_IBTMApiEvents_EventProvider()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _IBTMApiEvents_SinkHelper sinkHelper = (_IBTMApiEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
