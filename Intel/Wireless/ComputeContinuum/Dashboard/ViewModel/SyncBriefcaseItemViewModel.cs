/*
 * Wraps a single file or folder path for display, with the path and kind fixed at construction.
 * Icon asks ShellIcon once and caches a non-null result, while a null result is requested again on
 * the next read. Exists checks the disk on every read, testing for a directory or for a file
 * according to IsFolder.
 */
using System.Windows.Media.Imaging;
using System.IO;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    public class SyncBriefcaseItemViewModel : ViewModelBase
    {
        private string path;
        private bool isFolder;
        private BitmapSource icon;

        public SyncBriefcaseItemViewModel(string path, bool isFolder)
        {
            this.path = path;
            this.isFolder = isFolder;
        }

        public string Path
        {
            get
            {
                return path;
            }
        }

        public BitmapSource Icon
        {
            get
            {
                return icon ?? (icon = Intel.Wireless.ComputeContinuum.Dashboard.Common.ShellIcon.GetIcon(path));
            }
        }

        public bool IsFolder
        {
            get
            {
                return isFolder;
            }
        }

        public bool Exists
        {
            get
            {
                return isFolder && Directory.Exists(path) || !isFolder && File.Exists(path);
            }
        }
    }
}
