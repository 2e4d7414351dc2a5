/*
 * Holds one snapshot of a package transfer's progress: file, byte and block counters for the whole
 * package and for the current file, the current folder and filename, a machine identifier string,
 * a state and a start time. Reset returns all of these to their starting values. The copy
 * constructor copies every field, including the start time.
 */
using System;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Service
{
    /// <summary>
    /// Class carrying file transfer progress between UploadProgress and a UI thread
    /// </summary>
    public class FileTransferProgressInfo
    {
        public enum State
        {
            Completed,
            Cancelled,
            Error,
            Intermediate,
            WaitingToConnect
        };

        /// <summary>
        /// Goes through Reset, so a new instance starts with zero counters, empty strings rather
        /// than null, WaitingToConnect, and the clock started now.
        /// </summary>
        public FileTransferProgressInfo()
        {
            Reset();
        }

        /// <summary>
        /// Reads members of from directly, so a null argument throws NullReferenceException.
        /// </summary>
        public FileTransferProgressInfo(FileTransferProgressInfo from)
        {
            TotalFilesInPackage = from.TotalFilesInPackage;
            IncrementalFilesInPackage = from.IncrementalFilesInPackage;
            TotalBytesInPackage = from.TotalBytesInPackage;
            IncrementalBytesInPackage = from.IncrementalBytesInPackage;
            TotalBytesInCurrentFile = from.TotalBytesInCurrentFile;
            IncrementalBytesInCurrentFile = from.IncrementalBytesInCurrentFile;
            TotalBlocksInCurrentFile = from.TotalBlocksInCurrentFile;
            IncrementalBlocksInCurrentFile = from.IncrementalBlocksInCurrentFile;
            CurrentFolder = from.CurrentFolder;
            CurrentFilename = from.CurrentFilename;
            MachineGuid = from.MachineGuid;
            Current = from.Current;
            // Copying the start time makes the copy's Elapsed count from the same moment as the
            // source's, not from when the copy was made.
            m_startTime = from.m_startTime;
        }

        /// <summary>
        /// Worked out on each read from the local clock, so it keeps growing: read 5 seconds after
        /// Reset, it gives 00:00:05.
        /// </summary>
        public TimeSpan Elapsed { get { return DateTime.Now - m_startTime; } }
        public State Current { get; set; }
        public ulong TotalFilesInPackage { get; set; }
        public ulong IncrementalFilesInPackage { get; set; }
        public ulong TotalBytesInPackage { get; set; }
        public ulong IncrementalBytesInPackage { get; set; }
        public ulong TotalBytesInCurrentFile { get; set; }
        public ulong IncrementalBytesInCurrentFile { get; set; }
        public ulong TotalBlocksInCurrentFile { get; set; }
        public ulong IncrementalBlocksInCurrentFile { get; set; }
        public string CurrentFolder { get; set; }
        public string CurrentFilename { get; set; }
        public string MachineGuid { get; set; }

        /// <summary>
        /// Also restarts the Elapsed clock, so calling this partway through a transfer measures
        /// from that call.
        /// </summary>
        public void Reset()
        {
            TotalFilesInPackage = 0;
            IncrementalFilesInPackage = 0;
            TotalBytesInPackage = 0;
            IncrementalBytesInPackage = 0;
            TotalBytesInCurrentFile = 0;
            IncrementalBytesInCurrentFile = 0;
            TotalBlocksInCurrentFile = 0;
            IncrementalBlocksInCurrentFile = 0;
            CurrentFolder = String.Empty;
            CurrentFilename = String.Empty;
            MachineGuid = String.Empty;
            Current = State.WaitingToConnect;
            m_startTime = DateTime.Now;
        }

        private DateTime m_startTime;
    }
}
