// Stand-in for the RT3 device itself, which this machine does not have: a console program that
// behaves as the device in application and recovery mode so that the program's own code can run its
// whole update against it. It is not the device's firmware.
//
// - It listens on the loopback interface for the serial stand-in's connections (port name
//   localhost:<port>) and registers itself in the WMI stand-in's repository (WMI_STANDIN_FILE, else
//   wmi-standin.txt in the temp folder) as the device would enumerate on USB; a folder serves as its
//   USB drive.
// - Application mode: JSON frames; BootToRecoveryMode makes it drop off and come back in recovery mode.
// - Recovery mode: protobuf frames; GetInfoHwSw answers its versions, StartUpdate installs the firmware
//   files in <drive>/update after checking them against their .md5 files, then it reboots into
//   application mode with the new versions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Web.Script.Serialization;
using Google.Protobuf;
using Updater;
using Updater.Protocols.ProtoBuf;

namespace RT3Device
{
    public class Device : IDisposable
    {
        static readonly string[] FirmwareFiles = { "fwsystem", "fwupdater", "diskimg.gz" };

        public string Drive;
        public uint SerialNo = 42;
        public Version App = new Version(1, 0, 0), TU = new Version(1, 0, 0), UpdaterVersion = new Version(1, 0, 0);
        public DateTime OSBuildDate = new DateTime(2024, 1, 1, 12, 0, 0);
        public bool Recovery;
        /// <summary>Makes the install fail with UpdresInternal, to show the program's failure report.</summary>
        public bool FailInstall;
        /// <summary>How long it stays away when it reboots: longer than two of the program's one-second polls.</summary>
        public int RebootDelayMs = 3000;

        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly List<TcpClient> connections = new List<TcpClient>();
        readonly object sync = new object();

        public Device(string drive) => Drive = Path.GetFullPath(drive);

        public string PortName => "localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port;

        public void Start()
        {
            Directory.CreateDirectory(Drive);
            listener.Start();
            Register();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            Unregister();
            listener.Stop();
        }

        static void Log(string text) => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + text);

        static string RepositoryFile
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("WMI_STANDIN_FILE");
                return string.IsNullOrEmpty(path) ? Path.Combine(Path.GetTempPath(), "wmi-standin.txt") : path;
            }
        }

        static void WriteRepository(IEnumerable<string> lines)
        {
            // Written whole at once, so a reader never sees half of it.
            string tmp = RepositoryFile + "." + Guid.NewGuid().ToString("N");
            File.WriteAllLines(tmp, lines);
            if (File.Exists(RepositoryFile)) File.Delete(RepositoryFile);
            File.Move(tmp, RepositoryFile);
        }

        void Register()
        {
            string id = SerialNo.ToString("D6");
            if (!Recovery)
            {
                WriteRepository(new[] { $"Win32_SerialPort\tDeviceID={PortName}\tPNPDeviceID=USB\\VID_0525&PID_A4A7\\{id}" });
            }
            else
            {
                WriteRepository(new[]
                {
                    "Win32_PnPEntity\tDeviceID=USB\\VID_1D6B&PID_0106\\HCK",
                    $"Win32_SerialPort\tDeviceID={PortName}\tPNPDeviceID=USB\\VID_1D6B&PID_0106&MI_02\\{id}",
                    $"Win32_DiskDrive\tDeviceID=PHYSICALDRIVE{id}\tInterfaceType=USB\tPNPDeviceID=USBSTOR\\DISK&HCK&PROD_RT3\\{id}",
                    $"Win32_DiskDriveToDiskPartition\tAntecedent=Win32_DiskDrive.DeviceID='PHYSICALDRIVE{id}'\tDependent=Win32_DiskPartition.DeviceID='Disk {id}, Partition #0'",
                    $"Win32_DiskPartition\tDeviceID=Disk {id}, Partition #0",
                    $"Win32_LogicalDiskToPartition\tAntecedent=Win32_DiskPartition.DeviceID='Disk {id}, Partition #0'\tDependent=Win32_LogicalDisk.DeviceID='RT3:{id}'",
                    $"Win32_LogicalDisk\tDeviceID=RT3:{id}\tName={Drive}",
                });
            }
            Log((Recovery ? "recovery" : "application") + " mode on " + PortName + (Recovery ? ", drive " + Drive : ""));
        }

        void Unregister() => WriteRepository(new string[0]);

        void Accept()
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    lock (sync) connections.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void Serve(TcpClient client)
        {
            var stream = client.GetStream();
            var json = new Updater.Protocols.Parser();
            var proto = new Updater.Protocols.ProtoBuf.Parser();
            var buffer = new byte[4096];
            try
            {
                int n;
                while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < n; i++)
                    {
                        if (Recovery)
                        {
                            var request = proto.Add(buffer[i]);
                            if (request != null) Answer(stream, request);
                        }
                        else
                        {
                            var text = json.Add(buffer[i]);
                            if (text != null) Command(text);
                        }
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            lock (sync) connections.Remove(client);
            client.Close();
        }

        void Command(string text)
        {
            Log("request: " + text);
            var command = new JavaScriptSerializer().DeserializeObject(text) as Dictionary<string, object>;
            object header = null, section = null;
            if (command != null && command.TryGetValue("Header", out header) &&
                (header as Dictionary<string, object>)?.TryGetValue("Section", out section) == true &&
                (section as string) == "BootToRecoveryMode")
            {
                Reboot(true);
            }
        }

        void Send(Stream stream, IMessage message)
        {
            Log("answer: " + message.Descriptor.Name + " " + message);
            var frame = CmdHandlerProtoBuf.BuildFrame(message.Descriptor.Name, message.ToByteArray());
            stream.Write(frame, 0, frame.Length);
        }

        void Answer(Stream stream, IMessage request)
        {
            Log("request: " + request.Descriptor.Name + " " + request);
            if (request is GetInfoHwSw)
            {
                Send(stream, new RespInfoHwSw
                {
                    Serialno = SerialNo, Hostname = "rt3-" + SerialNo,
                    AppVerMajor = (uint)App.Major, AppVerMinor = (uint)App.Minor, AppVerRevision = (uint)App.Build,
                    TuVerMajor = (uint)TU.Major, TuVerMinor = (uint)TU.Minor, TuVerRevision = (uint)TU.Build,
                    UpdaterVerMajor = (uint)UpdaterVersion.Major, UpdaterVerMinor = (uint)UpdaterVersion.Minor, UpdaterVerRevision = (uint)UpdaterVersion.Build,
                    OsBuildDate = (uint)(OSBuildDate - new DateTime(1970, 1, 1)).TotalSeconds,
                });
            }
            else if (request is StartUpdate)
            {
                string dir = Path.Combine(Drive, "update");
                var files = FirmwareFiles.Where(f => File.Exists(Path.Combine(dir, f))).ToList();
                if (files.Count == 0)
                {
                    Send(stream, new RPCError { Reqtype = "StartUpdate", Message = "No firmware file in update/" });
                    return;
                }
                Send(stream, new RPCSuccess { Reqtype = "StartUpdate" });
                for (uint progress = 10; progress <= 100; progress += 10)
                {
                    Thread.Sleep(150);
                    Send(stream, new EvtUpdateInProgress { Progress = progress, Type = "install" });
                }
                Send(stream, Install(dir, files));
            }
            else
            {
                Send(stream, new RPCError { Reqtype = request.Descriptor.Name, Message = "Unsupported request" });
            }
        }

        EvtUpdateResult Install(string dir, List<string> files)
        {
            foreach (var file in files)
            {
                string md5File = Path.Combine(dir, file + ".md5");
                string expected = File.Exists(md5File) ? File.ReadLines(md5File).FirstOrDefault()?.Trim() : null;
                string actual;
                using (var md5 = MD5.Create())
                using (var stream = File.OpenRead(Path.Combine(dir, file)))
                    actual = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLower();
                if (actual != expected)
                    return new EvtUpdateResult { Result = UpdateResult.UpdresChksum, ErrMsg = "Checksum of '" + file + "' does not match" };
            }
            if (FailInstall)
                return new EvtUpdateResult { Result = UpdateResult.UpdresInternal, ErrMsg = "Install failed (--fail-install)" };

            foreach (var file in files)
            {
                foreach (var line in File.ReadLines(Path.Combine(dir, file + ".md5")).Skip(1))
                {
                    var parts = line.Split(new[] { ':' }, 2);
                    if (parts.Length != 2) continue;
                    if (file == "fwsystem" && parts[0] == "app") App = Version.Parse(parts[1]);
                    if (file == "fwsystem" && parts[0] == "tu") TU = Version.Parse(parts[1]);
                    if (file == "fwsystem" && parts[0] == "build")
                        OSBuildDate = DateTime.ParseExact(parts[1].Trim(), "yyyyMMddHHmm", System.Globalization.CultureInfo.InvariantCulture);
                    if (file == "fwupdater" && parts[0] == "updater") UpdaterVersion = Version.Parse(parts[1]);
                }
            }
            foreach (var file in Directory.GetFiles(dir))
                File.Delete(file);
            new Thread(() => { Thread.Sleep(200); Reboot(false); }) { IsBackground = true }.Start();
            return new EvtUpdateResult { Result = UpdateResult.UpdresSuccess, Reboot = true };
        }

        /// <summary>Drops off the bus (its entries leave the repository, its connections close), then comes back in the given mode.</summary>
        void Reboot(bool recovery)
        {
            Log("rebooting into " + (recovery ? "recovery" : "application") + " mode");
            Unregister();
            lock (sync)
            {
                foreach (var c in connections) c.Close();
                connections.Clear();
            }
            Recovery = recovery;
            new Thread(() => { Thread.Sleep(RebootDelayMs); Register(); }) { IsBackground = true }.Start();
        }
    }
}
