/*
 * Where a chat entry comes from: local, remote or system, numbered 0 to 2.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    public enum ChatEntryType
    {
        Local = 0,
        Remote = 1,
        System = 2,
    }
}
