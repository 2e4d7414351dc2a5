/*
 * Scan progress states carried by IPanLibrary.ScanStatusChangedEvent, with ScanNotStarted as the
 * default.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.Model
{
    public enum ScanStatus
    {
        ScanNotStarted = 0,
        ScanStarted = 1,
        ScanCompleted = 2,
    }
}
