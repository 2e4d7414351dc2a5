/*
 * Drives two FileTransferService instances across a FileSharing Link: the B side receives into
 * root/in, and a per-test A side sends files and folders from root/out. An End per side records
 * finish, cancel, error and the latest progress, so tests wait on its events instead of polling.
 * The tests cover a full tree transfer with contents compared byte for byte, a folder path with a
 * trailing separator, a cancel and a disconnect in mid-transfer, and a raw package header that no
 * receive folder can hold. Each test instance gets its own temp root and Link, and Dispose deletes
 * the root.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Intel.Wireless.ComputeContinuum.Dashboard.Service;
using Intel.Wireless.ComputeContinuum.Dashboard.Service.Packet;
using MiniDashboardLib;
using Xunit;
using ErrorCode = Intel.Wireless.ComputeContinuum.Dashboard.Service.FileTransferService.ErrorEventArgs.FileTransferErrorCode;

namespace Suite.Tests.Dashboard.ChatFT
{
    /// <summary>
    /// Two FileTransferService ends, each on its own engine stand-in Controller, joined through the
    /// FileSharing service the way the dashboard joins them.
    /// </summary>
    [Collection("ChatFT engine link")]
    public class FileTransferServiceTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps concurrent or leftover runs from sharing folders.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "chatft-" + Guid.NewGuid().ToString("N"));
        private readonly Link link = new Link(Enum_ServiceType.FileSharing);
        private readonly FileTransferService receiver;
        /// <summary>
        /// sent gathers the sender's events and received the receiver's; each test reads both.
        /// </summary>
        private readonly End sent = new End(), received = new End();

        public FileTransferServiceTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "in"));
            // The receiver is made and watched here, before any test adds its own Progress
            // handler, so End always sees the events as well.
            receiver = new FileTransferService(link.BSideDevice);
            Watch(receiver, received);
        }

        public void Dispose()
        {
            // The recursive delete takes both the out tree the test wrote and the in tree the
            // receiver filled.
            Directory.Delete(root, true);
        }

        private FileTransferService Sender(params string[] paths)
        {
            // A new sender per call, watched into sent; each test calls this once, after
            // StartReceive.
            FileTransferService service = new FileTransferService(link.ASideDevice, paths.ToList());
            Watch(service, sent);
            return service;
        }

        [Fact]
        public void FolderTreeAndFileArriveWithTheirContents()
        {
            string tree = Path.Combine(root, "out", "Photos");
            // Sizes 10, 200000, 0 and 3 (the loose file below) add up to the 200013 bytes checked
            // after the transfer.
            Write(Path.Combine(tree, "a.txt"), 10);
            Write(Path.Combine(tree, "sub", "b.bin"), 200000);
            Write(Path.Combine(tree, "sub", "deeper", "c.txt"), 0);
            // An empty folder holds no file, so it adds nothing to the file count of 4, but it
            // must still be made at the other end.
            Directory.CreateDirectory(Path.Combine(tree, "empty"));
            // A name beyond Latin: the file header carries names at two bytes per char.
            string loose = Path.Combine(root, "out", "日本語の書類.txt");
            Write(loose, 3);

            // Receiving starts before the sender does, so the first packet finds a receiver
            // already listening.
            receiver.StartReceive(Path.Combine(root, "in"));
            Sender(tree, loose).StartSend();

            // Each side gets up to 20 s; && means the receiver's wait starts only after the sender
            // has finished.
            Assert.True(sent.Finished.WaitOne(20000) && received.Finished.WaitOne(20000));
            // Relative names use forward slashes, which Path.Combine accepts as separators.
            foreach (string file in new[] { "Photos/a.txt", "Photos/sub/b.bin", "Photos/sub/deeper/c.txt", "日本語の書類.txt" })
            {
                Assert.Equal(File.ReadAllBytes(Path.Combine(root, "out", file)), File.ReadAllBytes(Path.Combine(root, "in", file)));
            }
            Assert.True(Directory.Exists(Path.Combine(root, "in", "Photos", "empty")));
            // Four files: a.txt, b.bin, c.txt and the loose file; the zero-length c.txt still
            // counts.
            Assert.Equal(4UL, received.Last.TotalFilesInPackage);
            Assert.Equal(4UL, received.Last.IncrementalFilesInPackage);
            Assert.Equal(200013UL, received.Last.IncrementalBytesInPackage);
            // Last is the final Progress info the sender raised, and its state must be Completed.
            Assert.Equal(FileTransferProgressInfo.State.Completed, sent.Last.Current);
            // The ?? folds both ends into one check: any error on either side fails it.
            Assert.Null(sent.Error ?? received.Error);
        }

        [Fact]
        public void FolderGivenWithATrailingSeparatorArrivesUnderItsName()
        {
            string tree = Path.Combine(root, "out", "Photos");
            Write(Path.Combine(tree, "sub", "a.txt"), 10);

            receiver.StartReceive(Path.Combine(root, "in"));
            // With a trailing separator, the path's last segment is empty; the assertion below
            // requires the tree to land under "Photos" all the same.
            Sender(tree + Path.DirectorySeparatorChar).StartSend();

            Assert.True(sent.Finished.WaitOne(20000) && received.Finished.WaitOne(20000));
            Assert.Equal(File.ReadAllBytes(Path.Combine(tree, "sub", "a.txt")), File.ReadAllBytes(Path.Combine(root, "in", "Photos", "sub", "a.txt")));
        }

        [Fact]
        public void CancelOnTheReceivingEndStopsBothEnds()
        {
            Write(Path.Combine(root, "out", "big.bin"), 1000000);
            // The cancel fires on the receiver's first block of the 1,000,000-byte file, leaving
            // more blocks still to come.
            receiver.Progress += (s, e) => { if (e.info.IncrementalBlocksInCurrentFile == 1) receiver.Cancel(); };

            receiver.StartReceive(Path.Combine(root, "in"));
            Sender(Path.Combine(root, "out", "big.bin")).StartSend();

            Assert.True(sent.Cancelled.WaitOne(20000) && received.Cancelled.WaitOne(20000));
            // Half a second without Finished shows the sender stopped rather than completing after
            // the cancel.
            Assert.False(sent.Finished.WaitOne(500));
            // Fewer than all 1,000,000 bytes counted shows the sender stopped partway.
            Assert.True(sent.Last.IncrementalBytesInPackage < 1000000UL);
            // The partly received file has been closed.
            File.Delete(Path.Combine(root, "in", "big.bin"));
        }

        [Fact]
        public void DisconnectMidTransferIsAnErrorAtBothEnds()
        {
            Write(Path.Combine(root, "out", "big.bin"), 1000000);
            // Disconnecting from the receiving service inside its first progress event breaks the
            // link while data is still flowing.
            receiver.Progress += (s, e) => { if (e.info.IncrementalBlocksInCurrentFile == 1) link.BSideService.Disconnect(); };

            receiver.StartReceive(Path.Combine(root, "in"));
            Sender(Path.Combine(root, "out", "big.bin")).StartSend();

            Assert.True(sent.Failed.WaitOne(20000) && received.Failed.WaitOne(20000));
            Assert.Equal(ErrorCode.RemoteDeviceDisconnected, sent.Error.ErrorReason);
            Assert.Equal(ErrorCode.RemoteDeviceDisconnected, received.Error.ErrorReason);
            // WaitOne(0) reads the event's state without waiting.
            Assert.False(received.Finished.WaitOne(0));
        }

        [Fact]
        public void PackageLargerThanTheFreeSpaceIsRefusedAndTheSenderTold()
        {
            // Listens on the A side's raw bytes for the receiver's CancelCommand; no sending
            // FileTransferService exists in this test.
            ManualResetEvent cancelled = new ManualResetEvent(false);
            ((_IServiceEvents_Event)link.ASideService).OnReceiveBytes += (s, bytes) =>
            {
                CommandHeader ch = new CommandHeader();
                if (ch.FromBytes((byte[])bytes) && ch.Command == PacketCommand.CancelCommand) cancelled.Set();
            };
            receiver.StartReceive(Path.Combine(root, "in"));
            // Hand-built package header with two ulongs: 1 and ulong.MaxValue / 2
            // (9223372036854775807), which is far beyond any receive folder's free space.
            SendRaw(PacketCommand.PackageHeaderPacket, w => { w.Write(1UL); w.Write(ulong.MaxValue / 2); });

            Assert.True(received.Failed.WaitOne(20000));
            Assert.Equal(ErrorCode.ReceiveFolderTooSmall, received.Error.ErrorReason);
            // WaitOne(0): the cancel packet must already have reached the A side by the time the
            // receiver's Error event has fired.
            Assert.True(cancelled.WaitOne(0));
        }

        /// <summary>
        /// A packet from the sending side's service as the other end would send it.
        /// </summary>
        private void SendRaw(PacketCommand command, Action<BinaryWriter> write)
        {
            MemoryStream body = new MemoryStream();
            write(new BinaryWriter(body));
            byte[] header = new CommandHeader(command, PacketFlags.None, (int)body.Length).ToBytes();
            // Header and body go out in one SendBytes call on the A side's service, bypassing any
            // sending FileTransferService.
            Assert.Equal(Enum_EngineError.ErrorNoError, link.ASideService.SendBytes(header.Concat(body.ToArray()).ToArray()));
        }

        private static void Write(string path, int length)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            byte[] bytes = new byte[length];
            // Seeding with the length makes the contents repeatable for a given size; a length of
            // 0 writes an empty file.
            new Random(length).NextBytes(bytes);
            File.WriteAllBytes(path, bytes);
        }

        private static void Watch(FileTransferService service, End end)
        {
            service.TransferFinished += (s, e) => end.Finished.Set();
            service.TransferCancelled += (s, e) => end.Cancelled.Set();
            // Error is stored before Failed is set, so a test woken by Failed already finds Error
            // filled in.
            service.Error += (s, e) => { end.Error = e; end.Failed.Set(); };
            // Each Progress event replaces Last, so it holds only the most recent info.
            service.Progress += (s, e) => end.Last = e.info;
        }

        private class End
        {
            /// <summary>
            /// ManualResetEvent stays set once signalled, so a wait that starts after the event
            /// still succeeds.
            /// </summary>
            public ManualResetEvent Finished = new ManualResetEvent(false), Cancelled = new ManualResetEvent(false), Failed = new ManualResetEvent(false);
            public FileTransferService.ErrorEventArgs Error;
            /// <summary>
            /// Starts as a blank info, so tests can read Last even if no progress was ever raised.
            /// </summary>
            public FileTransferProgressInfo Last = new FileTransferProgressInfo();
        }
    }

    /// <summary>
    /// The engine medium is shared by every test in the process: these tests run alone, and their
    /// Controllers are on the air only while they connect.
    /// </summary>
    [CollectionDefinition("ChatFT engine link", DisableParallelization = true)]
    public class ChatFTEngineLink
    {
    }

    /// <summary>
    /// Two engine stand-in Controllers; A connects the given service to B, B accepts, and both go off
    /// the air again (the connection stays).
    /// </summary>
    internal class Link
    {
        /// <summary>
        /// A initiates discovery and the connect, and B answers; both stay alive for the test as
        /// the two ends of the link.
        /// </summary>
        public readonly Controller A = new Controller(), B = new Controller();
        public readonly Device ASideDevice, BSideDevice;
        public readonly MiniDashboardLib.Service ASideService, BSideService;

        public Link(Enum_ServiceType serviceType)
        {
            // Answers yes to any reply request, which lets B accept A's connection without a
            // prompt.
            _IControllerEvents_OnReplyRequestedEventHandler accept = (object sender, Enum_ReplyRequestType type, out Enum_ReplyRequestResponse response) =>
                response = Enum_ReplyRequestResponse.Reply_IDYES;
            // Random names let the Single lookups below pick out exactly these Controllers even if
            // others share the medium.
            A.AdvertisedName = "A-" + Guid.NewGuid().ToString("N");
            B.AdvertisedName = "B-" + Guid.NewGuid().ToString("N");
            A.MyWiFiOnOffStatus = B.MyWiFiOnOffStatus = Enum_OnOffSwitchStatus.SwitchOn;
            A.DashboardReady(true);
            B.OnReplyRequested += accept;
            A.StartDiscovery();
            // Single throws if discovery found no device named after B, or more than one.
            ASideDevice = A.DeviceList.Cast<Device>().Single(d => d.Name == B.AdvertisedName);
            ASideService = ServiceOf(ASideDevice, serviceType);
            ASideService.Connect();
            // Polls up to 100 times 50 ms, about 5 s; the loop ends quietly on timeout, and the
            // assertion on the B side is what catches a connection that never came up.
            for (int i = 0; i < 100 && ASideService.ConnectionStatus != Enum_ConnectionStatus.SocketConnected; i++)
            {
                Thread.Sleep(50);
            }
            // The handler is removed and both radios are switched off, so later discoveries by
            // other tests do not find these two.
            B.OnReplyRequested -= accept;
            A.MyWiFiOnOffStatus = B.MyWiFiOnOffStatus = Enum_OnOffSwitchStatus.SwitchOff;
            // B's device list is read after the switch-off; the test expects A to still be listed
            // there because the connection is still up.
            BSideDevice = B.DeviceList.Cast<Device>().Single(d => d.Name == A.AdvertisedName);
            BSideService = ServiceOf(BSideDevice, serviceType);
            Assert.Equal(Enum_ConnectionStatus.SocketConnected, BSideService.ConnectionStatus);
        }

        private static MiniDashboardLib.Service ServiceOf(Device device, Enum_ServiceType serviceType)
        {
            // Single throws if the device offers no service of this type, or more than one.
            return device.Services.Cast<MiniDashboardLib.Service>().Single(s => s.ServiceType == serviceType);
        }
    }
}
