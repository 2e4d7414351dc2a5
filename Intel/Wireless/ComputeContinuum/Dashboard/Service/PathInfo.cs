/*
 * Splits a path into root, base directory name, sub path and file name, so a path can be expressed
 * relative to a chosen base directory and rebuilt by FullPath. Init does all the work once in the
 * constructor and also keeps a FileInfo or DirectoryInfo for the path. For a directory, the last
 * segment is kept in the sub path and the file name is empty.
 */
using System;
using System.IO;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Service
{
    public class PathInfo
    {
        FileSystemInfo fsi;
        string rootPath = string.Empty;
        string baseDirName = string.Empty;
        string subDirPath = string.Empty;
        string fileName = string.Empty;

        public PathInfo(string baseDir, string fullPath)
        {
            Init(baseDir, fullPath);
        }

        public PathInfo(string fullPath)
        {
            Init(string.Empty, fullPath);
        }

        public bool IsDirectory
        {
            get
            {
                return (fsi.Attributes & FileAttributes.Directory) == FileAttributes.Directory;
            }
        }

        public string FullPath
        {
            get
            {
                return Path.Combine(rootPath, baseDirName, subDirPath, fileName);
            }
        }

        public string RelativePath
        {
            get
            {
                return subDirPath;
            }
        }

        public string Filename
        {
            get
            {
                return fileName;
            }
        }

        public string BaseDirectory
        {
            get
            {
                return baseDirName;
            }
        }

        public FileSystemInfo Info
        {
            get
            {
                return fsi;
            }
        }

        private void Init(string baseDir, string fullPath)
        {
            bool IsDir = false;

            // Handle directories

            if (Directory.Exists(fullPath))
            {
                fsi = new DirectoryInfo(fullPath);
                IsDir = true;
            }

            // Handle files

            else
            {
                fsi = new FileInfo(fullPath);
            }

            // If there is a base directory

            if (baseDir != string.Empty)
            {
                // Add base directory

                baseDir = baseDir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

                // The check after StartsWith requires the base to end on a separator, so base
                // C:\Data\Share does not match C:\Data\Shared\x.txt. A path outside the base
                // leaves every part empty, so FullPath gives an empty string while Info still
                // describes the path.
                if (fullPath.StartsWith(baseDir) && (fullPath.Length == baseDir.Length || fullPath[baseDir.Length] == Path.DirectorySeparatorChar || fullPath[baseDir.Length] == Path.AltDirectorySeparatorChar))
                {
                    // Example: base C:\Data\Share and path C:\Data\Share\docs\a.txt give root
                    // C:\Data, base name Share, sub path docs and file name a.txt. When the path
                    // equals the base, start stays at its length and the relative part is empty.
                    int start = fullPath.Length > baseDir.Length ? baseDir.Length + 1 : baseDir.Length;
                    string relativePart = fullPath.Substring(start);
                    rootPath = Path.GetDirectoryName(baseDir);
                    baseDirName = Path.GetFileName(baseDir);

                    // Only if different

                    if (relativePart != string.Empty)
                    {
                        // Add subdirectory

                        subDirPath = Path.GetDirectoryName(relativePart);

                        // Add filename

                        fileName = Path.GetFileName(relativePart);
                    }
                }
                else
                {
                    // Error case

                    return;
                }
            }

            // No base directory

            else
            {
                rootPath = Path.GetDirectoryName(fullPath);
                fileName = Path.GetFileName(fullPath);
            }

            // If a directory
            
            if (IsDir)
            {
                // Add subdirectory

                if (fileName != string.Empty)
                {
                    // A directory's last segment moves into the sub path, so C:\Data\Share\docs
                    // gives sub path docs and an empty file name.
                    subDirPath = Path.Combine(subDirPath, fileName);

                    // Remove filename

                    fileName = string.Empty;
                }
            }
        }

    }
}
