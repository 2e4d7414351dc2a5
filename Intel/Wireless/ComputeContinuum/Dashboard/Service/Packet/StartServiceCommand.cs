using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Service.Packet
{
    /// <summary>
    /// This class represents a 'start [a specific service]' command packet
    /// </summary>
    class StartServiceCommand
    {
        #region Member Variables
        private ServiceType serviceType;
        private string machineGuid = String.Empty;

        private const Int32 guidLength = 36;
        /// <summary>
        /// Matches the body written by ToBytes: 2 bytes for the UInt16 ServiceType plus 36 one-byte
        /// characters (BinaryWriter's default UTF-8 for GUID text) gives 38.
        /// </summary>
        private const UInt16 sizeOfThisPacket = 38;             // 2-byte ServiceType, 36-character Machine Guid (Registry string so no null trailing char)

        private const string regMachineGuidLocation = @"Software\Microsoft\Cryptography";
        private const string regMachineGuidName = "MachineGuid";

        private const UInt32 HKEY_LOCAL_MACHINE = 2147483650;
        private const Int32 KEY_QUERY_VALUE = 0x0001;
        private const Int32 KEY_WOW64_64KEY = 0x0100;
        private const Int32 KEY_WOW64_32KEY = 0x0200;

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern Int32 RegOpenKeyEx(UIntPtr hKey, string subKey, UInt32 options, Int32 sam, out UIntPtr phkResult);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern Int32 RegQueryValueEx(UIntPtr hKey, string lpValueName, Int32 lpReserved, out UInt32 lpType, StringBuilder lpData, ref Int32 lpcbData);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern Int32 RegCloseKey(UIntPtr hKey);
        #endregion

        #region Constructors
        /// <summary>
        /// Default (empty) constructor
        /// </summary>
        public StartServiceCommand()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type"></param>
        public StartServiceCommand( ServiceType type )
        {
            serviceType = type;
            machineGuid = GetMachineGuid();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Get/set method for the service type
        /// </summary>
        public ServiceType ServiceType
        {
            set { serviceType = value; }
            get { return serviceType; }
        }

        /// <summary>
        /// Get method for the machine GUID (there is no set method because the computer we're running on
        /// determines the machine guid; there's no way for the container sending this request to change this value.)
        /// </summary>
        public string MachineGuid
        {
            get { return machineGuid; }
        }
        #endregion


        /// <summary>
        /// Convert from a message to this command for a known type of command
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="packet"></param>
        /// <returns></returns>
        public bool FromBytes( CommandHeader ch, byte[] packet )
        {
            // Returns false without changing any state when the command, length or version does
            // not match.
            bool retCode = true;

            if (ch.Command != PacketCommand.StartServiceCommand)
                return false;                               // this packet isn't the kind we expect

            // Checked against the body size only, so a shorter array is rejected before
            // BinaryReader would hit end of stream.
            if (packet.Length < sizeOfThisPacket)
                return false;                               // this packet is not long enough to hold the command

            if (ch.Version != CommandHeader.CurrentVersion)
                return false;                               // this packet was created by a different version of Dashboard

            ServiceType st;
            char[] guid;

            using (MemoryStream inMemStream = new MemoryStream(packet))
            {
                using (BinaryReader br = new BinaryReader(inMemStream))
                {
                    st = (ServiceType)br.ReadUInt16();
                    // Reads 36 characters with BinaryReader's default UTF-8 decoding, matching the
                    // writer in ToBytes.
                    guid = br.ReadChars(guidLength);
                }
            }
            serviceType = st;

            StringBuilder sb = new StringBuilder();
            sb.Append(guid);
            machineGuid = sb.ToString();

            return retCode;
        }

        /// <summary>
        /// Convert from this command to a packet suitable for sending
        /// </summary>
        /// <returns></returns>
        public Byte[] ToBytes()
        {
            CommandHeader ch = new CommandHeader(PacketCommand.StartServiceCommand, PacketFlags.None, sizeOfThisPacket);
            Byte[] commandHeader = ch.ToBytes();

            Char[] guid = new Char[guidLength];
            // Throws if MachineGuid is shorter than 36 characters, for example after the default
            // constructor left it empty.
            MachineGuid.CopyTo(0, guid, 0, guidLength);

            Byte[] thisDataPacket = new Byte[sizeOfThisPacket];

            using (MemoryStream outMemStream = new MemoryStream(thisDataPacket))
            {
                using (BinaryWriter bw = new BinaryWriter(outMemStream))
                {
                    bw.Write((UInt16)this.ServiceType);
                    bw.Write(guid);
                }
            }

            // Result is the header bytes followed by the 38-byte body.
            Byte[] ret = new Byte[commandHeader.Length + thisDataPacket.Length];
            commandHeader.CopyTo(ret, 0);
            thisDataPacket.CopyTo(ret, commandHeader.Length);

            return ret;
        }

        public override string ToString()
        {
            string s = string.Format("StartServiceCommand -- ServiceType = {0}  MachineGuid = {1}", ServiceType, MachineGuid );
            return (s);
        }

        #region Helper Methods
        /// <summary>
        /// routine to return the host machine's GUID (location in the registry)
        /// </summary>
        /// <returns></returns>
        private string GetMachineGuid()
        {
            // Returned unchanged when the key cannot be opened or the value cannot be read.
            string ret = "00000000-0000-0000-0000-000000000000";

            UIntPtr hHKLM;

            if (0 == RegOpenKeyEx((UIntPtr)HKEY_LOCAL_MACHINE, regMachineGuidLocation, 0, KEY_QUERY_VALUE | KEY_WOW64_64KEY, out hHKLM))
            {
                uint regDataType;
                // The capacity reuses KEY_WOW64_64KEY, which gives 256 characters, well above the
                // 36-character GUID.
                StringBuilder sb = new StringBuilder(KEY_WOW64_64KEY);
                // RegQueryValueEx takes a size in bytes; passing the character capacity gives a
                // smaller byte limit than the buffer holds, which still leaves room for the
                // 36-character value.
                int size = sb.Capacity;
                if (0 == RegQueryValueEx(hHKLM, regMachineGuidName, 0, out regDataType, sb, ref size))
                {
                    ret = sb.ToString();
                }
                RegCloseKey(hHKLM);
            }

            return ret;
        }
        #endregion
    }
}
