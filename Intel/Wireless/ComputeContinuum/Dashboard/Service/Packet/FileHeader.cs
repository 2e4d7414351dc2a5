/*
 * Serializes and parses a file-metadata packet holding total size, block count, three UTC
 * timestamps, attribute bits and a bare file name. The path constructor gathers these values from
 * the file system. ToBytes writes a 42-byte fixed body plus two bytes per name character, and puts
 * a CommandHeader whose size is the body length in front of it. FromBytes does the reverse on a
 * body that starts at offset zero, given a header the caller has already parsed. Dates travel as
 * DateTime.ToBinary values, so the properties rebuild them with FromBinary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Service.Packet
{
    internal class FileHeader
    {
        /// <summary>
        /// Fixed part of the body ahead of the name: 8 + 2 + 8 + 8 + 8 + 8 = 42 bytes, in the same
        /// order the reader and writer use.
        /// </summary>
        private const ushort baseSizeOfThisPacket = 8 + 2 + 8 + 8 + 8 + 8;

        private ulong totalBytesInFile;    // 8 bytes

        private ushort totalBlocksInFile;  // 2 bytes

        private long creationTimeInUtc;    // 8 bytes
        private long lastAccessTimeInUtc;  // 8 bytes
        private long lastWriteTimeInUtc;   // 8 bytes

        private ulong fileAttributes;      // 8 bytes

        /// <summary>
        /// Holds only the last path component; it stays null after the parameterless constructor
        /// until FromBytes succeeds, and ToBytes needs it set.
        /// </summary>
        private string fileName;           // (fileName.Length * 2) bytes

        public FileHeader()
        {
        }

        public FileHeader(ulong totalBytesInFile, ushort totalBlocksInFile, string filePath)
        {
            this.totalBytesInFile       = totalBytesInFile;
            this.totalBlocksInFile      = totalBlocksInFile;
            this.creationTimeInUtc      = File.GetCreationTimeUtc(filePath).ToBinary();
            this.lastAccessTimeInUtc    = File.GetLastAccessTimeUtc(filePath).ToBinary();
            this.lastWriteTimeInUtc     = File.GetLastWriteTimeUtc(filePath).ToBinary();
            this.fileAttributes         = (ulong)File.GetAttributes(filePath);
            // Only the name is kept and the directory part of the path is dropped, so the packet
            // carries no folder from the sending side.
            this.fileName               = Path.GetFileName(filePath);
        }

        #region Properties

        /// <summary>
        /// Widens the two-byte stored count to uint.
        /// </summary>
        public uint TotalBlocksInFile
        {
            get { return totalBlocksInFile; }
        }

        public ulong TotalBytesInFile
        {
            get { return totalBytesInFile; }
        }

        public FileAttributes Attributes
        {
            get { return (FileAttributes)this.fileAttributes; }
        }

        public DateTime CreationTimeInUtc
        {
            get { return DateTime.FromBinary(this.creationTimeInUtc); }
        }

        public DateTime LastAccessTimeInUtc
        {
            get { return DateTime.FromBinary(this.lastAccessTimeInUtc); }
        }

        public DateTime LastWriteTimeInUtc
        {
            get { return DateTime.FromBinary(this.lastWriteTimeInUtc); }
        }

        public string FileName
        {
            get { return fileName; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills this object from a packet body. It returns false rather than throwing on a wrong
        /// command, a version other than CommandHeader.CurrentVersion, a body shorter than 42
        /// bytes, or a declared size outside 42..packet.Length. Example: SizeOfNextPacket 52 gives
        /// (52 - 42) / 2 = 5 name characters; an odd leftover byte is dropped by the integer
        /// division.
        /// </summary>
        public bool FromBytes(CommandHeader ch, byte[] packet)
        {
            if (ch.Command != PacketCommand.FileHeaderPacket)
            {
                return false;
            }

            if (packet.Length < baseSizeOfThisPacket)
            {
                return false;
            }

            if (ch.Version != CommandHeader.CurrentVersion)
            {
                return false;
            }

            if (ch.SizeOfNextPacket < baseSizeOfThisPacket || ch.SizeOfNextPacket > packet.Length)
            {
                return false;
            }

            int filenameLength = (ch.SizeOfNextPacket - baseSizeOfThisPacket) / 2;

            using (MemoryStream ms = new MemoryStream(packet))
            {
                // Encoding.Unicode makes ReadChars take UTF-16 code units, two bytes each, which
                // matches how ToBytes writes the name.
                using (BinaryReader reader = new BinaryReader(ms, Encoding.Unicode))
                {
                    totalBytesInFile    = reader.ReadUInt64();      // unsigned long long : 8 bytes
                    totalBlocksInFile   = reader.ReadUInt16();      // unsigned short     : 2 bytes
                    creationTimeInUtc   = reader.ReadInt64();       // long long          : 8 bytes
                    lastAccessTimeInUtc = reader.ReadInt64();       // long long          : 8 bytes
                    lastWriteTimeInUtc  = reader.ReadInt64();       // long long          : 8 bytes
                    fileAttributes      = reader.ReadUInt64();      // unsigned long long : 8 bytes
                    char[] filenameChars = reader.ReadChars(filenameLength);

                    StringBuilder b = new StringBuilder();
                    b.Append(filenameChars);
                    string receivedName = b.ToString();

                    // Rejects names containing characters that Path.GetInvalidFileNameChars lists,
                    // such as path separators, and rejects the "." and ".." entries, so the name
                    // can denote only a single entry inside a folder. On rejection the numeric
                    // fields above have already been overwritten, while fileName keeps its
                    // previous value.
                    if (receivedName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 ||
                        receivedName == "." || receivedName == "..")
                    {
                        return false;
                    }

                    fileName = receivedName;

                    return true;
                }
            }
        }

        /// <summary>
        /// Requires fileName to be set. Example: the name "a.txt" gives a body of 42 + 5 * 2 = 52
        /// bytes, and the result is the CommandHeader bytes followed by those 52.
        /// </summary>
        public byte[] ToBytes()
        {
            // Populate byte array with the remaining fields in this packet
            char[] filenameChars = new char[fileName.Length];
            this.FileName.CopyTo(0, filenameChars, 0, this.FileName.Length);

            // The MemoryStream wraps this fixed-size array, so its length must equal exactly what
            // the writer emits.
            byte[] fullPacketBytes = new byte[baseSizeOfThisPacket + (filenameChars.Length * 2)];

            using (MemoryStream ms = new MemoryStream(fullPacketBytes))
            {
                using (BinaryWriter writer = new BinaryWriter(ms, Encoding.Unicode))
                {
                    writer.Write(totalBytesInFile);             // unsigned long long : 8 bytes
                    writer.Write(totalBlocksInFile);            // unsigned short     : 2 bytes
                    writer.Write(creationTimeInUtc);            // long long          : 8 bytes
                    writer.Write(lastAccessTimeInUtc);          // long long          : 8 bytes
                    writer.Write(lastWriteTimeInUtc);           // long long          : 8 bytes
                    writer.Write(fileAttributes);               // unsigned long long : 8 bytes
                    writer.Write(filenameChars);
                }
            }

            // Create command header record and convert to bytes
            CommandHeader ch = new CommandHeader(PacketCommand.FileHeaderPacket, PacketFlags.None, fullPacketBytes.Length);
            // The header's size field carries only the body length, which FromBytes later checks
            // as SizeOfNextPacket.
            byte[] commandHeaderBytes = ch.ToBytes();

            // Copy command header and packet bytes into combined one
            byte[] allData = new byte[commandHeaderBytes.Length + fullPacketBytes.Length];
            commandHeaderBytes.CopyTo(allData, 0);
            fullPacketBytes.CopyTo(allData, commandHeaderBytes.Length);

            return allData;
        }


        /// <summary>
        /// Meant for logging; the three dates appear through the FromBinary-based properties.
        /// </summary>
        public override string ToString()
        {
            return string.Format("FileHeaderPacket -- TotalBytesInFile = {0}  TotalBlocksInFile = {1}  FileName = {2}  Creation: {3}  LastAccess: {4}  LastWrite: {5}",
                this.TotalBytesInFile, this.TotalBlocksInFile, this.FileName, this.CreationTimeInUtc, this.LastAccessTimeInUtc, this.LastWriteTimeInUtc);
        }

        #endregion
    }
}
