/*
 * Reads integer and string values from an INI file through the Windows private-profile API, either
 * at a path the caller gives or at a fixed settings file under the ProgramData folder. Each read
 * goes straight to the file, so nothing is cached between calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Common
{
    public class IniFile
    {
        private string iniFilename = string.Empty;

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileInt(string Section, string Key, int Value, string FilePath);

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string Section, string Key, string Value, string FilePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileInt(string Section, string Key, int Default, string FilePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string Section, string Key, string Default,
            StringBuilder retVal, int Size, string FilePath);

        public IniFile(string file)
        {
            this.iniFilename = file;
        }

        public IniFile()
        {
            // If PROGRAMDATA is not set, Path.Combine receives null and throws.
            string programDataPath = Environment.GetEnvironmentVariable("PROGRAMDATA");
            this.iniFilename = System.IO.Path.Combine(programDataPath, @"Intel\Wireless\Settings\P2P.ini");
        }

        public int Read(string section, string key, int defaultValue)
        {
            // The API returns defaultValue when the section or key is absent.
            return GetPrivateProfileInt(section, key, defaultValue, this.iniFilename);
        }

        public string Read(string section, string key, string defaultValue)
        {
            // The value is copied into this 255-character buffer, and a longer one comes back cut
            // to fit.
            StringBuilder buf = new StringBuilder(255);
            GetPrivateProfileString(section, key, defaultValue, buf, buf.Capacity, this.iniFilename);
            return buf.ToString();
        }
    }
}
