using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Common
{
    /// <summary>
    /// Small shell icons of files and folders (shell32 SHGetFileInfo), as WPF bitmaps.
    /// </summary>
    public static class ShellIcon
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        private const uint SHGFI_ICON = 0x100;
        private const uint SHGFI_SMALLICON = 0x1;
        private const uint SHGFI_USEFILEATTRIBUTES = 0x10;
        private const uint FILE_ATTRIBUTE_DIRECTORY = 0x10;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x80;

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// The icon of an existing file or folder; a path that does not exist gets the default file icon.
        /// </summary>
        public static BitmapSource GetIcon(string path)
        {
            if (Directory.Exists(path) || File.Exists(path))
            {
                return GetShellIcon(path, 0, 0);
            }
            return GetDefaultFileIcon(path);
        }

        /// <summary>
        /// The generic folder icon; the folder need not exist.
        /// </summary>
        public static BitmapSource GetDefaultFolderIcon(string path)
        {
            return GetShellIcon(path, FILE_ATTRIBUTE_DIRECTORY, SHGFI_USEFILEATTRIBUTES);
        }

        /// <summary>
        /// The icon of the file's type (by extension); the file need not exist.
        /// </summary>
        public static BitmapSource GetDefaultFileIcon(string path)
        {
            return GetShellIcon(path, FILE_ATTRIBUTE_NORMAL, SHGFI_USEFILEATTRIBUTES);
        }

        private static BitmapSource GetShellIcon(string path, uint attributes, uint flags)
        {
            SHFILEINFO info = new SHFILEINFO();
            IntPtr result = SHGetFileInfo(path ?? string.Empty, attributes, ref info, (uint)Marshal.SizeOf(info), SHGFI_ICON | SHGFI_SMALLICON | flags);
            if (result == IntPtr.Zero || info.hIcon == IntPtr.Zero)
            {
                return null;
            }

            try
            {
                BitmapSource icon = Imaging.CreateBitmapSourceFromHIcon(info.hIcon, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                icon.Freeze();
                return icon;
            }
            finally
            {
                DestroyIcon(info.hIcon);
            }
        }
    }
}
