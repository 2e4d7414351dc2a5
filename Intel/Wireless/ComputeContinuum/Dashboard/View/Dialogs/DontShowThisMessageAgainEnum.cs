/*
 * Identifies which suppressible message is meant, with None as 0.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    public enum DontShowThisMessageAgainEnum
    {
        None = 0,
        InternetConnectionSharing = 1,
        HotSpot = 2,
    }
}
