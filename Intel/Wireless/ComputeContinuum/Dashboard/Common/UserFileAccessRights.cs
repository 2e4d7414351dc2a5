using System;
using System.IO;

namespace SWDash
{
    /// <summary>
    /// Whether the current user may write into a folder, found by creating a file there that is
    /// deleted again when closed.
    /// </summary>
    public class UserFileAccessRights
    {
        private string _path;

        public UserFileAccessRights(string path)
        {
            _path = path;
        }

        public bool canWrite()
        {
            try
            {
                using (new FileStream(Path.Combine(_path, Path.GetRandomFileName()), FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose))
                {
                }
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
