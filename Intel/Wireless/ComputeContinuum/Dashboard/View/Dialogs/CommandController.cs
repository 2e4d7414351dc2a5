/*
 * Parameterless callback type, named for download folder changes.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    public delegate void DownloadFolderChangedDelegate();
}
