// Entry point of the RT3 device stand-in (see Device.cs): parses the arguments, starts the device and
// keeps it until its input ends or Ctrl+C; then its entries leave the WMI stand-in's repository.
using System;
using System.Globalization;
using System.Threading;

namespace RT3Device
{
    static class Program
    {
        const string Usage = "usage: RT3Device.exe <drive folder> [--sn N] [--app X.Y.Z] [--tu X.Y.Z] [--updater X.Y.Z] " +
                             "[--build yyyyMMddHHmm] [--recovery] [--fail-install]";

        static int Main(string[] args)
        {
            if (args.Length == 0 || args[0].StartsWith("--"))
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }
            var device = new Device(args[0]);
            try
            {
                for (int i = 1; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--sn": device.SerialNo = uint.Parse(args[++i]); break;
                        case "--app": device.App = Version.Parse(args[++i]); break;
                        case "--tu": device.TU = Version.Parse(args[++i]); break;
                        case "--updater": device.UpdaterVersion = Version.Parse(args[++i]); break;
                        case "--build": device.OSBuildDate = DateTime.ParseExact(args[++i], "yyyyMMddHHmm", CultureInfo.InvariantCulture); break;
                        case "--recovery": device.Recovery = true; break;
                        case "--fail-install": device.FailInstall = true; break;
                        default: throw new ArgumentException("unknown option " + args[i]);
                    }
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is IndexOutOfRangeException || ex is OverflowException)
            {
                Console.Error.WriteLine(ex.Message + "\n" + Usage);
                return 2;
            }

            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            new Thread(() => { while (Console.In.ReadLine() != null) { } stop.Set(); }) { IsBackground = true }.Start();
            using (device)
            {
                device.Start();
                Console.WriteLine("RT3 device stand-in: SN {0:D6}, APP {1}, TU {2}, updater {3}, OS {4:yyyyMMdd-HHmm}; stops at end of input or Ctrl+C",
                    device.SerialNo, device.App, device.TU, device.UpdaterVersion, device.OSBuildDate);
                stop.Wait();
            }
            Console.WriteLine("stopped");
            return 0;
        }
    }
}
