/*
 * Declares a late-bound view of the GAP server object, so every call goes through IDispatch by
 * DispId rather than through a vtable. Addresses, GUIDs, PIN codes, filters and returned lists all
 * cross as VARIANTs (UnmanagedType.Struct), so the caller must know what each VARIANT really
 * holds. Counts and sizes go as plain ints, some by reference. The BTGAPApi coclass interface
 * merges these methods with _IBTGAPEvents_Event, so one object both takes calls and raises the GAP
 * events.
 */
using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Methods of BTGAPApiClass, called by their DispIds. The interface's own IID is not known here,
    /// so it is reached through IDispatch (the Guid below is IID_IDispatch).
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBTGAPApi
    {
        /// <summary>
        /// Calls are matched on the server only by DispId, so changing any DispId here sends the
        /// call to a different server method; the names on this side do not matter.
        /// </summary>
        [DispId(1)]
        void GAPBond([In, MarshalAs(UnmanagedType.Struct)] object bda, [In] int pin_code_len, [In, MarshalAs(UnmanagedType.Struct)] object pin_code, [In] uint trusted_mask_low, [In] uint trusted_mask_hi);

        [DispId(2)]
        void GAPStopInquiry();

        [DispId(3)]
        void GAPStartDiscovery([In, MarshalAs(UnmanagedType.Struct)] object bda, [In] int force_new);

        /// <summary>
        /// The list comes back as an untyped VARIANT object, and p_list_size travels by reference
        /// next to the max_size value.
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GAPGetAvailableServices([In, MarshalAs(UnmanagedType.Struct)] object bda, [In] ref int p_list_size, [In] int max_size);

        [DispId(5)]
        void GAPStartServiceDiscovery([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In] int force_new);

        /// <summary>
        /// The sink goes as an IDispatch the server can call into; UnregisterSink at DispId 9 takes
        /// the same kind of argument.
        /// </summary>
        [DispId(6)]
        void RegisterSink([In, MarshalAs(UnmanagedType.IDispatch)] object lpDispatch, [In] uint dwCallingProcessID);

        /// <summary>
        /// A by-value int is passed in only, so the lack of [In] here changes nothing.
        /// </summary>
        [DispId(7)]
        void GAPStartInquiry(int bEnableNoFiltersCB);

        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GAPGetLocalServices([In] ref int p_list_size, [In] int max_size);

        [DispId(9)]
        void UnregisterSink([In, MarshalAs(UnmanagedType.IDispatch)] object lpDispatch);

        [DispId(10)]
        void GAPStartFilteredInquiry([In] int lFilterType, [In] int lDuration, [In] int lNumFilters, [In, MarshalAs(UnmanagedType.Struct)] object filters);

        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GAPGetConnectionStats([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In, MarshalAs(UnmanagedType.BStr)] string serviceName, int bIsServer);

        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GAPGetActiveConnections([In] ref int plListSize, [In] int lMaxSize);

        /// <summary>
        /// bda is [In, Out] by reference, so the server may replace the VARIANT the caller passed;
        /// both results come back through the out ints.
        /// </summary>
        [DispId(13)]
        void GAPGetServiceState([In, Out, MarshalAs(UnmanagedType.Struct)] ref object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In, MarshalAs(UnmanagedType.BStr)] string serviceName, out int plState, out int pulOpParam);

        [DispId(14)]
        void GAPGetApplicationState([In, Out, MarshalAs(UnmanagedType.Struct)] ref object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid, [In, MarshalAs(UnmanagedType.BStr)] string serviceName, out int plState, out int pulOpParam);

        /// <summary>
        /// Unlike the other list getters, the device count here is out only, so its starting value
        /// is not sent.
        /// </summary>
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GAPGetInquiredDevices(out int plNumDevices, [In] int lMaxDevices);

        [DispId(16)]
        void GAPRemoveExtAppConnection([In, MarshalAs(UnmanagedType.Struct)] object bda, [In, MarshalAs(UnmanagedType.Struct)] object guid);

        /// <summary>
        /// Same call shape as DispId 4 with one extra int, lFilter, at the end.
        /// </summary>
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GAPGetAvailableServicesEx([In, MarshalAs(UnmanagedType.Struct)] object bda, [In] ref int p_list_size, [In] int max_size, [In] int lFilter);
    }

    /// <summary>
    /// Coclass interface: new BTGAPApi() creates BTGAPApiClass.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [CoClass(typeof(BTGAPApiClass))]
    public interface BTGAPApi : IBTGAPApi, _IBTGAPEvents_Event
    {
    }
}
