namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBTGAPEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBTGAPEvents_DiscoveryEventEventHandler(object InEvent, short iEvent, int vEvent);

    public delegate void _IBTGAPEvents_DeviceFoundEventHandler(object pDevice, object bstrUuid, object BdAddr, int uAttributes);

    public delegate void _IBTGAPEvents_DeviceLostEventHandler(object pDevice);

    public delegate void _IBTGAPEvents_DeviceFoundNoFiltersEventHandler(object pDevice, object bstrUuid, object BdAddr, int uAttributes);

    public delegate void _IBTGAPEvents_InquiryCompleteEventHandler(int iEvent, short vEvent);

    public delegate void _IBTGAPEvents_LocalServiceStateChangeEventHandler(object InEvent);
}
