using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Updater;
using Updater.Protocols.ProtoBuf;
using Xunit;

namespace RT3Updater.Tests
{
    public class DeviceDetectionTests
    {
        /// <summary>
        /// The application-mode test expects this line's DeviceID, localhost:4001, as the detected
        /// port.
        /// </summary>
        const string AppPort = "Win32_SerialPort\tDeviceID=localhost:4001\tPNPDeviceID=USB\\VID_0525&PID_A4A7\\5&1";
        /// <summary>
        /// RecoveryModeNeedsTheCompositeDeviceAndTheDisk shows that a recovery search finds nothing
        /// without this entry, even when the port and disk are present.
        /// </summary>
        const string Composite = "Win32_PnPEntity\tDeviceID=USB\\VID_1D6B&PID_0106\\HCK";
        const string RecoveryPort = "Win32_SerialPort\tDeviceID=localhost:4002\tPNPDeviceID=USB\\VID_1D6B&PID_0106&MI_02\\6&1";
        /// <summary>
        /// A USB disk chained through PHYSICALDRIVE1, then 'Disk #1, Partition #0', then E: to the
        /// name /media/rt3, beside an IDE disk whose partition links to C:. Detection must follow
        /// the associations from the USB drive rather than take any disk, and it reports the
        /// logical disk's Name, not its DeviceID.
        /// </summary>
        static readonly string[] Disk =
        {
            "Win32_DiskDrive\tDeviceID=PHYSICALDRIVE1\tInterfaceType=USB\tPNPDeviceID=USBSTOR\\DISK&HCK&PROD_RT3\\7&1",
            "Win32_DiskDrive\tDeviceID=PHYSICALDRIVE0\tInterfaceType=IDE\tPNPDeviceID=IDE\\DISK&HCK",
            "Win32_DiskDriveToDiskPartition\tAntecedent=Win32_DiskDrive.DeviceID='PHYSICALDRIVE1'\tDependent=Win32_DiskPartition.DeviceID='Disk #1, Partition #0'",
            "Win32_DiskPartition\tDeviceID=Disk #1, Partition #0",
            "Win32_DiskPartition\tDeviceID=Disk #0, Partition #0",
            "Win32_LogicalDiskToPartition\tAntecedent=Win32_DiskPartition.DeviceID='Disk #0, Partition #0'\tDependent=Win32_LogicalDisk.DeviceID='C:'",
            "Win32_LogicalDiskToPartition\tAntecedent=Win32_DiskPartition.DeviceID='Disk #1, Partition #0'\tDependent=Win32_LogicalDisk.DeviceID='E:'",
            "Win32_LogicalDisk\tDeviceID=C:\tName=C:",
            "Win32_LogicalDisk\tDeviceID=E:\tName=/media/rt3",
        };

        internal static void Repository(params string[] lines)
        {
            var path = Path.Combine(Firmware.TempDir(), "wmi.txt");
            File.WriteAllLines(path, lines);
            Environment.SetEnvironmentVariable("WMI_STANDIN_FILE", path);
        }

        [Fact]
        public async Task FindsThePortOfADeviceInApplicationMode()
        {
            // RecoveryPort comes first, so a detector that took the first serial port would give
            // localhost:4002. The disk lines are present, yet application mode is expected to
            // report no drive.
            Repository(new[] { RecoveryPort, AppPort }.Concat(Disk).ToArray());
            var result = await DeviceDetector.Detect(MidaTraDeviceLookupParams.ParamsAppMode);
            Assert.True(result.HasFound);
            Assert.Equal("localhost:4001", result.COMPort);
            Assert.False(result.HasDiskDrive);
        }

        [Fact]
        public async Task FindsPortAndDriveOfADeviceInRecoveryMode()
        {
            // AppPort is listed first here, so the recovery search has to pick its port by its own
            // ids, not by position.
            Repository(new[] { AppPort, Composite, RecoveryPort }.Concat(Disk).ToArray());
            var result = await DeviceDetector.Detect(MidaTraDeviceLookupParams.ParamsRecoveryMode);
            Assert.True(result.HasFound);
            Assert.Equal("localhost:4002", result.COMPort);
            Assert.Equal("/media/rt3", result.DiskDrive);
        }

        [Fact]
        public async Task RecoveryModeNeedsTheCompositeDeviceAndTheDisk()
        {
            // There is no composite entry, so nothing is found although the port and the disk both
            // exist.
            Repository(new[] { RecoveryPort }.Concat(Disk).ToArray());
            Assert.False((await DeviceDetector.Detect(MidaTraDeviceLookupParams.ParamsRecoveryMode)).HasFound);

            // With the composite entry but no disk, the port is still reported. HasFound stays
            // false, so in recovery mode it also requires the drive.
            Repository(Composite, RecoveryPort);
            var result = await DeviceDetector.Detect(MidaTraDeviceLookupParams.ParamsRecoveryMode);
            Assert.Equal("localhost:4002", result.COMPort);
            Assert.False(result.HasFound);

            // This is a full recovery-mode repository, yet an application-mode search finds
            // nothing, because only the recovery port's ids are present.
            Repository(new[] { Composite, RecoveryPort }.Concat(Disk).ToArray());
            Assert.False((await DeviceDetector.Detect(MidaTraDeviceLookupParams.ParamsAppMode)).HasFound);
        }
    }

    /// <summary>The far end of the serial link: a loopback TCP listener that the serial stand-in connects to.</summary>
    public sealed class Peer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port. PortName reads the real one once Start has run.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        Task<TcpClient> accepted;

        public Peer()
        {
            listener.Start();
            // Accepting starts in the constructor, so the transport can connect at any later time.
            // Every use of Stream blocks on Result until that one connection has arrived.
            accepted = listener.AcceptTcpClientAsync();
        }

        public string PortName => "localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port;

        public NetworkStream Stream => accepted.Result.GetStream();

        /// <summary>Answers each protobuf request with what reply returns, sent in pieces of at most chunk bytes.</summary>
        public void Serve(Func<IMessage, IEnumerable<IMessage>> reply, int chunk = int.MaxValue)
        {
            // Runs on the thread pool until a read returns 0, which happens when the other side
            // closes the connection.
            Task.Run(() =>
            {
                var parser = new Updater.Protocols.ProtoBuf.Parser();
                var buffer = new byte[256];
                int n;
                // Bytes go to the parser one at a time. A non-null result is taken as a complete
                // request, and it is answered before the remaining bytes of the read are parsed.
                while ((n = Stream.Read(buffer, 0, buffer.Length)) > 0)
                    foreach (var req in buffer.Take(n).Select(parser.Add).Where(m => m != null))
                        foreach (var resp in reply(req))
                        {
                            var frame = CmdHandlerProtoBuf.BuildFrame(resp.Descriptor.Name, resp.ToByteArray());
                            // With a 10-byte frame and chunk 3, the writes start at 0, 3, 6 and 9
                            // with sizes 3, 3, 3 and 1. Each write is followed by 5 ms so the
                            // pieces tend to land in separate reads. The default int.MaxValue
                            // gives one write with no pause, and i jumps from 0 to int.MaxValue,
                            // which ends the loop without overflowing.
                            for (int i = 0; i < frame.Length; i += chunk)
                            {
                                Stream.Write(frame, i, Math.Min(chunk, frame.Length - i));
                                Thread.Sleep(chunk < frame.Length ? 5 : 0);
                            }
                        }
            });
        }

        /// <summary>
        /// Only the listener stops here. The accepted connection stays open until the transport or
        /// handler closes its end.
        /// </summary>
        public void Dispose() => listener.Stop();
    }

    public class SerialLinkTests
    {
        [Fact]
        public void SerialTransportCarriesBytesBothWays()
        {
            using (var peer = new Peer())
            using (var transport = new SerialTransport(peer.PortName, 115200))
            {
                var received = new List<byte>();
                var got = new ManualResetEventSlim();
                // Bytes may come in more than one event and on another thread, hence the lock and
                // the wait for a count of exactly three.
                transport.DataReceived += (s, e) => { lock (received) { received.AddRange(e.Data); if (received.Count == 3) got.Set(); } };

                transport.Open();
                Assert.True(transport.IsOpen);
                // Called while open. The test only requires that it does not throw.
                transport.SerialBreak(true);
                transport.Write(new byte[] { 1, 2, 3, 4 });
                var buffer = new byte[4];
                // A TCP read may return fewer bytes than asked, so the loop reads until all four
                // are in.
                for (int n = 0; n < 4; ) n += peer.Stream.Read(buffer, n, 4 - n);
                Assert.Equal(new byte[] { 1, 2, 3, 4 }, buffer);

                peer.Stream.Write(new byte[] { 9, 8, 7 }, 0, 3);
                Assert.True(got.Wait(5000));
                Assert.Equal(new byte[] { 9, 8, 7 }, received);

                // Assert.Throws matches the exact type, so a second Open must throw Exception
                // itself, not a subclass.
                Assert.Throws<Exception>(() => transport.Open());
                transport.Close();
                Assert.False(transport.IsOpen);
            }
        }

        [Fact]
        public async Task GetInfoHwSwReturnsTheDevicesAnswer()
        {
            using (var peer = new Peer())
            using (var handler = new CmdHandlerProtoBuf(new SerialTransport(peer.PortName, 115200), true))
            {
                // Generated protobuf messages compare by value, so the assertion below checks
                // every field of the reply.
                var info = new RespInfoHwSw { Serialno = 42, AppVerMajor = 1, AppVerMinor = 2, AppVerRevision = 3, OsBuildDate = 1700000000 };
                // Only GetInfoHwSw is answered; any other request gets no reply.
                peer.Serve(req => req is GetInfoHwSw ? new IMessage[] { info } : new IMessage[0]);
                Assert.Equal(info, await handler.GetInfoHwSw());
            }
        }

        [Fact]
        public async Task ErrorReplyAndSilenceBecomeExceptions()
        {
            using (var peer = new Peer())
            using (var handler = new CmdHandlerProtoBuf(new SerialTransport(peer.PortName, 115200), true))
            {
                peer.Serve(req => req is StartUpdate ? new IMessage[] { new RPCError { Reqtype = "StartUpdate", Message = "no files" } } : new IMessage[0]);
                // The RPCError's Message comes back inside the exception text. GetInfoHwSw then
                // gets no reply at all, which must end in a timeout exception.
                Assert.Equal("Device error response: no files", (await Assert.ThrowsAsync<Exception>(() => handler.StartUpdate())).Message);
                Assert.Equal("Timeout waiting for response", (await Assert.ThrowsAsync<Exception>(() => handler.GetInfoHwSw())).Message);
            }
        }

        [Fact]
        public async Task UpdateEventsSplitAcrossReadsAreRaised()
        {
            using (var peer = new Peer())
            using (var handler = new CmdHandlerProtoBuf(new SerialTransport(peer.PortName, 115200), true))
            {
                var progress = new List<uint>();
                var done = new TaskCompletionSource<EvtUpdateResult>();
                handler.UpdateInProgress += (s, e) => progress.Add(e.Event.Progress);
                handler.UpdateCompleted += (s, e) => done.TrySetResult(e.Event);
                // Listening starts before the peer serves, so the events that follow the
                // RPCSuccess are not missed.
                handler.ListenToUpdateEvents();
                // Every request gets all four replies. With chunk 3, each frame is split into
                // 3-byte pieces, so the frames cross read boundaries.
                peer.Serve(req => new IMessage[] { new RPCSuccess { Reqtype = "StartUpdate" },
                    new EvtUpdateInProgress { Progress = 50 }, new EvtUpdateInProgress { Progress = 100 },
                    new EvtUpdateResult { Result = UpdateResult.UpdresInternal, ErrMsg = "flash" } }, chunk: 3);

                Assert.IsType<RPCSuccess>(await handler.StartUpdate());
                var result = await done.Task;
                // The result event is sent after both progress events, so once it has been raised
                // the list is complete and in arrival order.
                Assert.Equal(new uint[] { 50, 100 }, progress);
                Assert.Equal("flash", result.ErrMsg);
                Assert.Equal(UpdateResult.UpdresInternal, result.Result);
            }
        }

        [Fact]
        public void DisposedHandlerRaisesNoMoreUpdateEventsFromATransportItDoesNotOwn()
        {
            using (var peer = new Peer())
            using (var transport = new SerialTransport(peer.PortName, 115200))
            {
                var raised = 0;
                // This handler is built without the second argument and is disposed before the
                // transport is even opened. The transport is then used on its own.
                var handler = new CmdHandlerProtoBuf(transport);
                handler.UpdateCompleted += (s, e) => raised++;
                handler.ListenToUpdateEvents();
                handler.Dispose();

                // The frame is built directly, and the test waits until all of its bytes have
                // reached the transport. Only then can it check that no UpdateCompleted was
                // raised.
                var frame = CmdHandlerProtoBuf.BuildFrame("EvtUpdateResult", new EvtUpdateResult { Reboot = true }.ToByteArray());
                var received = 0;
                var got = new ManualResetEventSlim();
                transport.DataReceived += (s, e) => { if ((received += e.Length) == frame.Length) got.Set(); };
                transport.Open();
                peer.Stream.Write(frame, 0, frame.Length);
                Assert.True(got.Wait(5000));
                Assert.Equal(0, raised);
            }
        }
    }
}
