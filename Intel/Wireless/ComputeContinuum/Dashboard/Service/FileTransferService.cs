/*
 * Runs either end of a packet-based file transfer: a background thread drives the sending or the
 * waiting, while packets that arrive from the service are parsed on whatever thread delivers the
 * bytes. StartSend or StartReceive claims the running flag through Begin and subscribes to the
 * device's service. The sending thread counts the package, waits for receiverReady, then streams
 * packets through Send, and Service_ReceivedBytes cuts the incoming bytes into packets for
 * HandlePacket. The threads coordinate through the receiverReady and endAcknowledged events and
 * the running flag. End is reached from Cancel, Fail or a finishing packet; only its first caller
 * acts, and it sets both events so every wait loop returns.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.Service
{
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using MiniDashboardLib;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;
using Intel.Wireless.ComputeContinuum.Dashboard.Service.Packet;

    /// <summary>
    /// One end of a file transfer over a device's FileSharing service. The receiving end tells the
    /// sender it is ready once its socket is connected; the sender then sends a start command, a
    /// package header with the totals, each folder and file (header, blocks, trailer) in
    /// PathTraverser order, a package trailer and an end command, which the receiver acknowledges.
    /// Either end can send a cancel command.
    /// </summary>
    public class FileTransferService
    {
        public delegate void TransferStartedEventHandler(object sender, EventArgs e);
        public delegate void TransferFinishedEventHandler(object sender, EventArgs e);
        public delegate void TransferCancelledEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Each raise gets a new FileTransferProgressInfo built from the current progress, not the
        /// field itself.
        /// </summary>
        public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
        public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);

        public class ProgressEventArgs : EventArgs
        {
            public FileTransferProgressInfo info;
        }

        public class ErrorEventArgs : EventArgs
        {
            /// <summary>
            /// Chosen by Fail's callers: RemoteDeviceDisconnected for a failed send or a dropped
            /// socket, ReceiveFolderTooSmall when the package total exceeds free space,
            /// FileAccessFailed for IO and access exceptions and unreadable files, and
            /// InvalidPacket for headers or commands that do not parse.
            /// </summary>
            public enum FileTransferErrorCode
            {
                RemoteDeviceDisconnected,
                ReceiveFolderTooSmall,
                FileAccessFailed,
                InvalidPacket
            }

            public ErrorEventArgs(FileTransferErrorCode errorReason, string errorText)
            {
                ErrorReason = errorReason;
                ErrorText = errorText;
            }

            public FileTransferErrorCode ErrorReason { get; private set; }
            public string ErrorText { get; private set; }
        }

        /// <summary>
        /// Raised on whichever thread reaches them: the send thread, the thread that delivers
        /// received bytes, or the caller of Cancel. Handlers run on that thread, and packet
        /// handlers run while receiveLock is held.
        /// </summary>
        public event TransferStartedEventHandler TransferStarted;
        public event TransferFinishedEventHandler TransferFinished;
        public event TransferCancelledEventHandler TransferCancelled;
        public event ProgressEventHandler Progress;
        public event ErrorEventHandler Error;
        public event LogEventHandler Log;

        /// <summary>
        /// 64 KB blocks, so the two-byte block count of a file header covers files up to 4 GB.
        /// </summary>
        private const int blockSize = 0x10000;
        /// <summary>
        /// Milliseconds between connection checks in WaitFor and between ready commands in
        /// ReceiveThread; it is also how quickly a wait notices that running was cleared.
        /// </summary>
        private const int pollInterval = 250;

        private Device device;
        /// <summary>
        /// Set only by the sending constructor, so it is null for a receiving end.
        /// </summary>
        private List<string> pathList;
        /// <summary>
        /// Root under which every received directory header is placed; currentFolder is where the
        /// next file header's file is created and starts out equal to it.
        /// </summary>
        private string receiveFolder;
        private string currentFolder;
        private MiniDashboardLib.Service serviceEndpoint;
        /// <summary>
        /// The same adapter instance is added in Begin and removed in End, which is what lets the
        /// removal match. The adapter casts the payload with as byte[], so a payload of any other
        /// type arrives as null and Service_ReceivedBytes ignores it.
        /// </summary>
        private _IServiceEvents_OnReceiveBytesEventHandler receiveBytesAdapter;
        private ReceiveBytesHandler receiveBytesHandler;
        /// <summary>
        /// Received bytes not yet forming a whole packet; it always begins with the next packet
        /// header and is only touched under receiveLock.
        /// </summary>
        private byte[] pendingBytes = new byte[0];
        /// <summary>
        /// Open only between a file header and its trailer; End closes it if the transfer stops
        /// mid-file.
        /// </summary>
        private FileStream currentFile;
        private FileHeader currentFileHeader;
        /// <summary>
        /// One mutable record that both ends update as packets go out or come in.
        /// </summary>
        private FileTransferProgressInfo progress = new FileTransferProgressInfo();
        /// <summary>
        /// On the sender it is set by the receiver's ready command; on the receiver it is set by
        /// the start command, which ends ReceiveThread's ready loop. End sets both events so waits
        /// return.
        /// </summary>
        private ManualResetEvent receiverReady = new ManualResetEvent(false);
        private ManualResetEvent endAcknowledged = new ManualResetEvent(false);
        /// <summary>
        /// 0 or 1, changed only through Interlocked in Begin and End; sends, waits and the receive
        /// loop all check it.
        /// </summary>
        private int running;
        /// <summary>
        /// Turns true once WaitFor sees the socket connected; from then on any other status counts
        /// as a disconnect rather than a socket not yet up.
        /// </summary>
        private bool socketConnected;
        private object receiveLock = new object();

        /// <summary>
        /// The receiving end for a device.
        /// </summary>
        public FileTransferService(Device device)
        {
            this.device = device;
            receiveBytesHandler = new ReceiveBytesHandler(Service_ReceivedBytes);
            receiveBytesAdapter = new _IServiceEvents_OnReceiveBytesEventHandler((sender, bytes) => receiveBytesHandler(sender, bytes as byte[]));
        }

        /// <summary>
        /// The sending end: the files and folders in pathList go to the device.
        /// </summary>
        public FileTransferService(Device device, List<string> pathList) : this(device)
        {
            this.pathList = pathList;
            // End sets this back to false.
            IsInitiator = true;
        }

        public bool IsInitiator { get; private set; }

        public Device Device
        {
            get { return device; }
        }

        #region Public Methods

        public void StartSend()
        {
            // Begin is false while a transfer already runs; the call then does nothing and raises
            // no event.
            if (!Begin())
            {
                return;
            }
            this.OnLog("FileTransferService.StartSend: {0} path(s) to {1}", pathList.Count, device.Name);
            // A background thread, so it does not keep the process alive on exit.
            new Thread(SendThread) { IsBackground = true, Name = "FileTransferService.Send" }.Start();
        }

        public void StartReceive(string folder)
        {
            if (!Begin())
            {
                return;
            }
            receiveFolder = folder;
            currentFolder = folder;
            this.OnLog("FileTransferService.StartReceive: into {0} from {1}", folder, device.Name);
            new Thread(ReceiveThread) { IsBackground = true, Name = "FileTransferService.Receive" }.Start();
        }

        /// <summary>
        /// Stops the transfer at this end and tells the other end with a cancel command.
        /// </summary>
        public void Cancel()
        {
            this.OnLog("FileTransferService.Cancel");
            // End is false if the transfer had already finished, failed or been cancelled, so
            // nothing is sent or raised twice. SendCancel has to come after End, which is why it
            // bypasses the running check in Send.
            if (End(FileTransferProgressInfo.State.Cancelled))
            {
                SendCancel();
                RaiseTransferCancelled();
            }
        }

        #endregion

        #region Sending End

        private void SendThread()
        {
            try
            {
                SendPackage();
            }
            catch (IOException error)
            {
                // IO errors from the traverser or from reading files end the transfer as
                // FileAccessFailed.
                Fail(ErrorEventArgs.FileTransferErrorCode.FileAccessFailed, error.Message);
            }
        }

        private void SendPackage()
        {
            // Totals first, so both ends can show progress against the whole package.
            PathTraverser traverser = new PathTraverser(pathList);
            // Traverser log entries go through the forwarding OnLog overload, keeping the
            // traverser as sender.
            traverser.Log += new LogEventHandler(OnLog);
            // First pass only counts: directories add nothing, each file adds one file and its
            // length.
            for (PathInfo pathInfo = traverser.Next(); pathInfo != null; pathInfo = traverser.Next())
            {
                if (!pathInfo.IsDirectory)
                {
                    progress.TotalFilesInPackage++;
                    progress.TotalBytesInPackage += (ulong)((FileInfo)pathInfo.Info).Length;
                }
            }
            // Reset lets the second pass walk the same entries again from the start.
            traverser.Reset();

            // False if the transfer ended by cancel, error or disconnect before the receiver said
            // it was ready.
            if (!WaitFor(receiverReady))
            {
                return;
            }
            RaiseTransferStarted();
            progress.Current = FileTransferProgressInfo.State.Intermediate;

            StartServiceCommand startCommand = new StartServiceCommand(ServiceType.FileTransfer);
            progress.MachineGuid = startCommand.MachineGuid;
            // Two 8-byte values written little-endian by BinaryWriter; the receiver reads them
            // back with two ReadUInt64 calls.
            byte[] packageHeader = new byte[16];
            using (BinaryWriter writer = new BinaryWriter(new MemoryStream(packageHeader)))
            {
                writer.Write(progress.TotalFilesInPackage);
                writer.Write(progress.TotalBytesInPackage);
            }
            // Short-circuits: the header is not sent if the start command failed, and Send has
            // already failed the transfer.
            if (!Send(startCommand.ToBytes()) || !Send(PacketCommand.PackageHeaderPacket, packageHeader))
            {
                return;
            }

            // The folder last announced to the receiver. Starting empty matches a file whose
            // combined folder is empty, which needs no header because the receiver's currentFolder
            // starts at the receive folder.
            string sentFolder = string.Empty;
            for (PathInfo pathInfo = traverser.Next(); pathInfo != null; pathInfo = traverser.Next())
            {
                // Folders travel relative to the dropped folder's parent; a dropped file lands in the
                // receive folder itself.
                string folder = Path.Combine(pathInfo.BaseDirectory, pathInfo.RelativePath);
                // A directory entry always sends its header, so empty folders are created on the
                // receiver; a file sends one only when its folder differs from the last. Two files
                // in the same folder in a row share one header.
                if ((pathInfo.IsDirectory || folder != sentFolder) && !SendString(PacketCommand.DirectoryHeaderPacket, folder))
                {
                    return;
                }
                sentFolder = folder;
                // Directories send only their header, never file data.
                if (!pathInfo.IsDirectory && !SendFile(pathInfo.Info.FullName))
                {
                    return;
                }
            }

            // The package trailer has an empty body and HandlePacket has no case for it, so the
            // receiver only logs it.
            if (!Send(PacketCommand.PackageTrailerCommand, new byte[0]) || !Send(new EndServiceCommand(ServiceType.FileTransfer).ToBytes()))
            {
                return;
            }
            // End sets endAcknowledged, so a cancel or error during the wait also wakes it;
            // WaitFor then returns false because running is 0, and no finished event is raised.
            if (WaitFor(endAcknowledged) && End(FileTransferProgressInfo.State.Completed))
            {
                RaiseProgress();
                RaiseTransferFinished();
            }
        }

        private bool SendFile(string filePath)
        {
            FileStream file;
            try
            {
                // Any failure to open the file, not only IO errors, ends the transfer with the
                // path in the message.
                file = File.OpenRead(filePath);
            }
            catch (Exception error)
            {
                Fail(ErrorEventArgs.FileTransferErrorCode.FileAccessFailed, string.Format("Cannot read {0}: {1}", filePath, error.Message));
                return false;
            }

            using (file)
            {
                ulong length = (ulong)file.Length;
                // Block count rounds up: a 150000-byte file gives (150000 + 65535) / 65536 = 3
                // blocks, sent as 65536, 65536 and 18928 bytes. An empty file gives 0 blocks and
                // the read loop sends none.
                FileHeader fileHeader = new FileHeader(length, (ushort)((length + blockSize - 1) / blockSize), filePath);
                // The sender reports its local source folder; the receiver reports its own target
                // folder.
                progress.CurrentFolder = Path.GetDirectoryName(filePath);
                progress.CurrentFilename = fileHeader.FileName;
                progress.TotalBytesInCurrentFile = length;
                progress.TotalBlocksInCurrentFile = fileHeader.TotalBlocksInFile;
                progress.IncrementalBytesInCurrentFile = 0;
                progress.IncrementalBlocksInCurrentFile = 0;
                if (!Send(fileHeader.ToBytes()))
                {
                    return false;
                }

                // The read buffer is reused; each packet gets a fresh array of exactly count
                // bytes, so a short last block sends no padding.
                byte[] block = new byte[blockSize];
                int count;
                while ((count = file.Read(block, 0, blockSize)) > 0)
                {
                    byte[] data = new byte[count];
                    Array.Copy(block, data, count);
                    if (!Send(PacketCommand.BlockPacket, data))
                    {
                        return false;
                    }
                    // Counted only after the block was sent.
                    AddBlock(count);
                }
            }

            // The file counts as done before its trailer goes out; the trailer's send result is
            // what the caller sees.
            progress.IncrementalFilesInPackage++;
            RaiseProgress();
            return Send(PacketCommand.FileTrailerPacket, new byte[0]);
        }

        /// <summary>
        /// Sends while the transfer runs. A send that fails ends the transfer with
        /// RemoteDeviceDisconnected.
        /// </summary>
        private bool Send(byte[] packet)
        {
            // After End, sends return false quietly instead of failing a second time.
            if (running == 0)
            {
                return false;
            }
            // A missing endpoint fails like a socket that is not available.
            Enum_EngineError result = (serviceEndpoint == null) ? Enum_EngineError.ErrorSocketNotAvailable : serviceEndpoint.SendBytes(packet);
            if (result != Enum_EngineError.ErrorNoError)
            {
                Fail(ErrorEventArgs.FileTransferErrorCode.RemoteDeviceDisconnected, string.Format("Sending to {0} failed: {1}", device.Name, result));
                return false;
            }
            return true;
        }

        private bool Send(PacketCommand command, byte[] body)
        {
            // The header carries the command and body length, which is how the receiver knows
            // where this packet ends.
            byte[] header = new CommandHeader(command, PacketFlags.None, body.Length).ToBytes();
            byte[] packet = new byte[header.Length + body.Length];
            header.CopyTo(packet, 0);
            body.CopyTo(packet, header.Length);
            return Send(packet);
        }

        /// <summary>
        /// Sent after this end has stopped, so it goes out whatever the state.
        /// </summary>
        private void SendCancel()
        {
            if (serviceEndpoint != null)
            {
                serviceEndpoint.SendBytes(new CommandHeader(PacketCommand.CancelCommand, PacketFlags.None, 0).ToBytes());
            }
        }

        private bool SendString(PacketCommand command, string text)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    // BinaryWriter writes the string length-prefixed, matching the ReadString call
                    // on the receiving end.
                    writer.Write(text);
                }
                // MemoryStream.ToArray still works after the stream is closed, so disposing the
                // writer first flushes it without losing the bytes.
                return Send(command, stream.ToArray());
            }
        }

        #endregion

        #region Receiving End

        /// <summary>
        /// Tells the sender this end is ready once the socket is connected, again until the sender's
        /// start command comes (the sending end may not listen yet), then watches the connection
        /// until the transfer ends.
        /// </summary>
        private void ReceiveThread()
        {
            do
            {
                // WaitFor with null returns once the socket is connected, or false if the transfer
                // ended or the socket dropped.
                if (!WaitFor(null))
                {
                    return;
                }
                // If this send fails, Fail runs End, which sets receiverReady, so the loop exits
                // and the final WaitFor returns at once.
                Send(new ReceiverReadyForTransferCommand().ToBytes());
            }
            while (!receiverReady.WaitOne(pollInterval));
            // Only packets set endAcknowledged on the sender; here it is set by End, so this
            // returns when the transfer ends by any path or the socket drops.
            WaitFor(endAcknowledged);
        }

        private void Service_ReceivedBytes(object sender, byte[] bytesReceived)
        {
            // Bytes arriving after End are dropped before taking the lock.
            if (bytesReceived == null || running == 0)
            {
                return;
            }
            // Overlapping deliveries are handled one at a time, so packets are processed in the
            // order their bytes were appended.
            lock (receiveLock)
            {
                // A receive may hold part of a packet or several packets; whole packets are taken
                // from the front and the rest waits for the next receive.
                byte[] bytes = new byte[pendingBytes.Length + bytesReceived.Length];
                pendingBytes.CopyTo(bytes, 0);
                bytesReceived.CopyTo(bytes, pendingBytes.Length);
                pendingBytes = bytes;

                CommandHeader ch = new CommandHeader();
                // running is checked on each pass, so packets behind an end or cancel in the same
                // receive are dropped.
                while (running != 0 && pendingBytes.Length >= CommandHeader.PacketSizeInBytes)
                {
                    // There is no resynchronisation: bytes that do not parse as a header fail the
                    // whole transfer.
                    if (!ch.FromBytes(pendingBytes))
                    {
                        Fail(ErrorEventArgs.FileTransferErrorCode.InvalidPacket, "Received bytes do not start with a packet header.");
                        break;
                    }
                    int packetSize = CommandHeader.PacketSizeInBytes + ch.SizeOfNextPacket;
                    // Example: a header announcing 100 body bytes with only 60 received gives
                    // packetSize = header + 100, more than is pending, so all the bytes wait for
                    // the next receive.
                    if (pendingBytes.Length < packetSize)
                    {
                        break;
                    }
                    byte[] body = new byte[ch.SizeOfNextPacket];
                    Array.Copy(pendingBytes, CommandHeader.PacketSizeInBytes, body, 0, body.Length);
                    // The remainder moves to a new array so pendingBytes again starts at the next
                    // header.
                    bytes = new byte[pendingBytes.Length - packetSize];
                    Array.Copy(pendingBytes, packetSize, bytes, 0, bytes.Length);
                    pendingBytes = bytes;

                    // Called while receiveLock is held, so event handlers it raises run inside the
                    // lock.
                    HandlePacket(ch, body);
                }
            }
        }

        private void HandlePacket(CommandHeader ch, byte[] body)
        {
            this.OnLog("FileTransferService.HandlePacket: {0}", ch);
            try
            {
                switch (ch.Command)
                {
                    case PacketCommand.ReceiverReadyForTransferCommand:
                        // A ready command that does not parse is ignored rather than failing the
                        // transfer.
                        if (new ReceiverReadyForTransferCommand().FromBytes(ch, body))
                        {
                            receiverReady.Set();
                        }
                        break;

                    case PacketCommand.EndServiceCommandAcknowledgement:
                        // Reaches only the sending end, waking the wait in SendPackage.
                        endAcknowledged.Set();
                        break;

                    case PacketCommand.CancelCommand:
                        // A cancel from the other end is not echoed back; if this end had already
                        // ended, nothing is raised.
                        if (End(FileTransferProgressInfo.State.Cancelled))
                        {
                            RaiseTransferCancelled();
                        }
                        break;

                    case PacketCommand.StartServiceCommand:
                        StartServiceCommand startCommand = new StartServiceCommand();
                        if (!startCommand.FromBytes(ch, body))
                        {
                            Fail(ErrorEventArgs.FileTransferErrorCode.InvalidPacket, "Invalid start command.");
                            break;
                        }
                        progress.MachineGuid = startCommand.MachineGuid;
                        progress.Current = FileTransferProgressInfo.State.Intermediate;
                        // Stops ReceiveThread from sending further ready commands.
                        receiverReady.Set();
                        RaiseTransferStarted();
                        break;

                    case PacketCommand.PackageHeaderPacket:
                        using (BinaryReader reader = new BinaryReader(new MemoryStream(body)))
                        {
                            progress.TotalFilesInPackage = reader.ReadUInt64();
                            progress.TotalBytesInPackage = reader.ReadUInt64();
                        }
                        // Free space of the drive holding the receive folder, compared with the
                        // whole package. Example: 1000000 bytes free and 1500000 needed fails
                        // before any file is written.
                        long freeSpace = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(receiveFolder))).AvailableFreeSpace;
                        if ((ulong)freeSpace < progress.TotalBytesInPackage)
                        {
                            Fail(ErrorEventArgs.FileTransferErrorCode.ReceiveFolderTooSmall,
                                string.Format("The download folder {0} has {1} bytes free; {2} bytes are needed.", receiveFolder, freeSpace, progress.TotalBytesInPackage));
                            break;
                        }
                        RaiseProgress();
                        break;

                    case PacketCommand.DirectoryHeaderPacket:
                        // Read in the same length-prefixed form that SendString wrote.
                        string folder = new BinaryReader(new MemoryStream(body)).ReadString();
                        currentFolder = Path.Combine(receiveFolder, folder);
                        Directory.CreateDirectory(currentFolder);
                        progress.CurrentFolder = currentFolder;
                        break;

                    case PacketCommand.FileHeaderPacket:
                        currentFileHeader = new FileHeader();
                        if (!currentFileHeader.FromBytes(ch, body))
                        {
                            Fail(ErrorEventArgs.FileTransferErrorCode.InvalidPacket, "Invalid file header.");
                            break;
                        }
                        // FileMode.Create replaces an existing file of the same name.
                        currentFile = new FileStream(Path.Combine(currentFolder, currentFileHeader.FileName), FileMode.Create, FileAccess.Write);
                        progress.CurrentFilename = currentFileHeader.FileName;
                        progress.TotalBytesInCurrentFile = currentFileHeader.TotalBytesInFile;
                        progress.TotalBlocksInCurrentFile = currentFileHeader.TotalBlocksInFile;
                        progress.IncrementalBytesInCurrentFile = 0;
                        progress.IncrementalBlocksInCurrentFile = 0;
                        break;

                    case PacketCommand.BlockPacket:
                        currentFile.Write(body, 0, body.Length);
                        AddBlock(body.Length);
                        break;

                    case PacketCommand.FileTrailerPacket:
                        // The name is taken before Close; times are set after the file is closed
                        // so the writes and the close do not overwrite them.
                        string filePath = currentFile.Name;
                        currentFile.Close();
                        currentFile = null;
                        File.SetCreationTimeUtc(filePath, currentFileHeader.CreationTimeInUtc);
                        File.SetLastWriteTimeUtc(filePath, currentFileHeader.LastWriteTimeInUtc);
                        File.SetLastAccessTimeUtc(filePath, currentFileHeader.LastAccessTimeInUtc);
                        File.SetAttributes(filePath, currentFileHeader.Attributes);
                        progress.IncrementalFilesInPackage++;
                        RaiseProgress();
                        break;

                    case PacketCommand.EndServiceCommand:
                        // End runs first, so the acknowledgement goes straight to the endpoint,
                        // because Send refuses once running is 0.
                        if (new EndServiceCommand().FromBytes(ch, body) && End(FileTransferProgressInfo.State.Completed))
                        {
                            serviceEndpoint.SendBytes(new CommandHeader(PacketCommand.EndServiceCommandAcknowledgement, PacketFlags.None, 0).ToBytes());
                            RaiseProgress();
                            RaiseTransferFinished();
                        }
                        break;
                }
            }
            catch (IOException error)
            {
                // IO and access errors while creating folders or writing files end the transfer;
                // End closes a file left open.
                Fail(ErrorEventArgs.FileTransferErrorCode.FileAccessFailed, error.Message);
            }
            catch (UnauthorizedAccessException error)
            {
                Fail(ErrorEventArgs.FileTransferErrorCode.FileAccessFailed, error.Message);
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Takes the device's FileSharing service and listens on it. False while a transfer runs.
        /// </summary>
        private bool Begin()
        {
            // Only one Begin wins the 0-to-1 change; a second start while a transfer runs returns
            // false.
            if (Interlocked.CompareExchange(ref running, 1, 0) != 0)
            {
                return false;
            }
            // All per-transfer state is reset before subscribing, so bytes from the new
            // subscription start with an empty buffer.
            progress.Reset();
            socketConnected = false;
            pendingBytes = new byte[0];
            receiverReady.Reset();
            endAcknowledged.Reset();
            // A device without this service still starts; sends then fail as
            // RemoteDeviceDisconnected.
            serviceEndpoint = CCDevice.GetMiniDashService(device, Enum_ServiceType.FileSharing);
            if (serviceEndpoint != null)
            {
                ((_IServiceEvents_Event)serviceEndpoint).OnReceiveBytes += receiveBytesAdapter;
            }
            return true;
        }

        /// <summary>
        /// Ends the transfer once, whichever end or thread gets here first: stops listening, closes
        /// a file being received and makes this a receiving end again. False if it had ended.
        /// </summary>
        private bool End(FileTransferProgressInfo.State state)
        {
            // Only the caller that changes running from 1 to 0 goes on; later callers get false.
            if (Interlocked.Exchange(ref running, 0) == 0)
            {
                return false;
            }
            this.OnLog("FileTransferService.End: {0}", state);
            progress.Current = state;
            if (serviceEndpoint != null)
            {
                ((_IServiceEvents_Event)serviceEndpoint).OnReceiveBytes -= receiveBytesAdapter;
            }
            if (currentFile != null)
            {
                currentFile.Close();
                currentFile = null;
            }
            IsInitiator = false;
            // Wakes any wait in SendPackage or ReceiveThread; Begin resets both for the next
            // transfer.
            receiverReady.Set();
            endAcknowledged.Set();
            return true;
        }

        /// <summary>
        /// Waits for the event (or, with null, for the socket to connect) while the transfer runs.
        /// A socket that drops after it was connected ends the transfer with
        /// RemoteDeviceDisconnected.
        /// </summary>
        private bool WaitFor(WaitHandle handle)
        {
            // Any wait ends soon after End clears running, at most one poll interval later.
            while (running != 0)
            {
                Enum_ConnectionStatus status = (serviceEndpoint == null) ? Enum_ConnectionStatus.ServiceUnavailable : serviceEndpoint.ConnectionStatus;
                if (status == Enum_ConnectionStatus.SocketConnected)
                {
                    socketConnected = true;
                    if (handle == null)
                    {
                        return true;
                    }
                }
                else if (socketConnected)
                {
                    Fail(ErrorEventArgs.FileTransferErrorCode.RemoteDeviceDisconnected, string.Format("{0} disconnected.", device.Name));
                    return false;
                }
                // WaitOne both waits for the event and paces the loop; with no handle, Sleep does
                // the pacing.
                if (handle != null && handle.WaitOne(pollInterval))
                {
                    break;
                }
                if (handle == null)
                {
                    Thread.Sleep(pollInterval);
                }
            }
            // True only if the handle was signalled while still running; a wake caused by End
            // gives false.
            return running != 0;
        }

        private void AddBlock(int count)
        {
            progress.IncrementalBlocksInCurrentFile++;
            progress.IncrementalBytesInCurrentFile += (ulong)count;
            progress.IncrementalBytesInPackage += (ulong)count;
            RaiseProgress();
        }

        /// <summary>
        /// Ends the transfer with an error and tells the other end, as far as it can still be
        /// reached, with a cancel command.
        /// </summary>
        private void Fail(ErrorEventArgs.FileTransferErrorCode errorCode, string errorText)
        {
            this.OnLog("FileTransferService error: {0} - {1}", errorCode, errorText);
            // Only the first error is reported and sent as a cancel; later ones are only logged.
            if (End(FileTransferProgressInfo.State.Error))
            {
                SendCancel();
                if (Error != null)
                {
                    Error(this, new ErrorEventArgs(errorCode, errorText));
                }
            }
        }

        private void RaiseProgress()
        {
            if (Progress != null)
            {
                ProgressEventArgs e = new ProgressEventArgs();
                e.info = new FileTransferProgressInfo(progress);
                Progress(this, e);
            }
        }

        private void RaiseTransferStarted()
        {
            if (TransferStarted != null)
            {
                TransferStarted(this, EventArgs.Empty);
            }
        }

        private void RaiseTransferFinished()
        {
            if (TransferFinished != null)
            {
                TransferFinished(this, EventArgs.Empty);
            }
        }

        private void RaiseTransferCancelled()
        {
            if (TransferCancelled != null)
            {
                TransferCancelled(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Passes on log entries from other objects, such as the traverser, with their own sender.
        /// </summary>
        private void OnLog(object sender, LogEventArgs e)
        {
            if (Log != null)
            {
                Log(sender, e);
            }
        }

        private void OnLog(string format, params object[] arguments)
        {
            // The text is formatted and written to the common log only when a Log handler is
            // attached.
            if (Log != null)
            {
                LogEventArgs logEventArgs = new LogEventArgs();
                logEventArgs.text = string.Format(format, arguments);
                Common.Log.WriteToLog(logEventArgs.text, MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
                Log(this, logEventArgs);
            }
        }

        #endregion
    }
}
