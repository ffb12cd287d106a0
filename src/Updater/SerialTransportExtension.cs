/*
 * Locates a USB device on Windows through WMI queries, driven by a DeviceLookupParams that names
 * which identifiers to look for. DeviceDetector.Detect first checks for an optional composite PnP
 * entity, then resolves a COM port name and a logical disk name, storing them in a
 * DeviceLookupResult whose HasFound checks that every requested item was found. An empty string
 * means "not requested" in the params and "not found" in the result. Two preset parameter sets at
 * the end describe the device in recovery and in application mode.
 */
using System;
using System.Linq;
using System.Management;
using System.Threading.Tasks;
using System.IO.Ports;

namespace Updater
{
    public class DeviceLookupParams
    {
        public enum DeviceMode { APPLICATION, RECOVERY };

        /// <summary>
        /// An identifier counts as requested whenever it differs from the empty string, so a null
        /// value would also count as requested.
        /// </summary>
        public bool HasComPortDeviceID { get => ComPortDeviceID != string.Empty; }
        public bool HasUSBDiskDriveName { get => USBDiskDriveName != string.Empty; }
        public bool HasCompositeDeviceID { get => CompositeDeviceID != string.Empty; }

        /// <summary>
        /// Not read by the lookup itself; it is only compared in Equals.
        /// </summary>
        public DeviceMode Mode;
        public string USBDiskDriveName = string.Empty;
        public string CompositeDeviceID = string.Empty;
        public string ComPortDeviceID = string.Empty;

        /// <summary>
        /// Two instances are equal when the mode and all three identifier strings match by value.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (!(obj is DeviceLookupParams))
                return false;

            DeviceLookupParams other = (DeviceLookupParams)obj;

            if (Mode != other.Mode ||
                USBDiskDriveName != other.USBDiskDriveName ||
                ComPortDeviceID != other.ComPortDeviceID ||
                CompositeDeviceID != other.CompositeDeviceID)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class DeviceLookupResult
    {
        public DeviceLookupParams LookupParams;
        public string COMPort;
        public string DiskDrive;

        public bool HasDiskDrive { get => DiskDrive != string.Empty; }
        public bool HasCOMPort { get => COMPort != string.Empty; }

        /// <summary>
        /// Example: if only ComPortDeviceID is requested and COMPort is "COM3", the first check
        /// passes, the port check passes and no disk was requested, so the result is true. If a
        /// disk name was also requested but DiskDrive is empty, the result is false. When nothing
        /// was found at all, the result is always false.
        /// </summary>
        public bool HasFound
        { 
            get
            {
                if (!HasCOMPort && !HasDiskDrive)
                    return false;

                if (LookupParams.HasComPortDeviceID && !HasCOMPort) return false;

                if (LookupParams.HasUSBDiskDriveName && !HasDiskDrive) return false;

                return true;
            }
        }

        /// <summary>
        /// Returns null when no port was found; otherwise uses fixed settings of 115200 baud, 8
        /// data bits, no parity and one stop bit.
        /// </summary>
        public ITransport CreateSerialTransport()
        {
            if (!HasCOMPort) return null;
            return new SerialTransport(COMPort, 115200, 8, Parity.None, StopBits.One);
        }

        public DeviceLookupResult(DeviceLookupParams lookupParams)
        {
            LookupParams = lookupParams;
            COMPort = string.Empty;
            DiskDrive = string.Empty;
        }

        /// <summary>
        /// Builds a new instance on every access, with all identifiers empty, so HasFound is false.
        /// </summary>
        public static DeviceLookupResult Empty { get => new DeviceLookupResult(new DeviceLookupParams()); }
    }

    public static class ManagementObjectSearcherHelper
    {
        /// <summary>
        /// Runs the blocking WMI query on the thread pool so that awaiting callers are not blocked.
        /// </summary>
        public static Task<ManagementObjectCollection> GetAsync(this ManagementObjectSearcher mos)
        {
            return Task.Run(() => mos.Get());
        }
    }

    public static class DeviceDetector
    {
        /// <summary>
        /// When a composite ID is given and no matching entity exists, the result comes back with
        /// an empty port and an empty disk. The remaining lookups run one after another, each only
        /// if its identifier was requested.
        /// </summary>
        public static async Task<DeviceLookupResult> Detect(DeviceLookupParams lookupParams)
        {
            DeviceLookupResult result = new DeviceLookupResult(lookupParams);

            if (lookupParams.HasCompositeDeviceID)
            {
                bool found = await FindCompositeDevice(lookupParams.CompositeDeviceID);
                if (!found) return result;
            }

            if (lookupParams.HasComPortDeviceID)
                result.COMPort = await FindCOMPort(lookupParams.ComPortDeviceID);

            if (lookupParams.HasUSBDiskDriveName)
                result.DiskDrive = await FindDiskDrive(lookupParams.USBDiskDriveName);

            return result;
        }

        static async Task<bool> FindCompositeDevice(string usbDeviceID)
        {
            // The ID is inserted directly into a WQL LIKE pattern, so backslashes in it must
            // already be escaped; the recovery preset's doubled backslashes serve that purpose.
            // Any match at all yields true.
            using var usbDevicesQry = new ManagementObjectSearcher($"SELECT * FROM Win32_PnPEntity WHERE DeviceID LIKE '{usbDeviceID}'");
            using ManagementObjectCollection usbDevicesRes = await usbDevicesQry.GetAsync();

            return usbDevicesRes.Count > 0;
        }

        public static async Task<string> FindCOMPort(string usbDeviceID)
        {
            using var serialPortQry = new ManagementObjectSearcher("SELECT * FROM Win32_SerialPort");

            using var portsRes = await Task.Run(() => serialPortQry.Get());
            foreach (ManagementObject port in portsRes.Cast<ManagementObject>())
            {
                // A prefix test, so an ID without its trailing instance part matches any port
                // whose PNP ID starts with it; the DeviceID of the first such port, such as
                // "COM3", is returned.
                var pnpDeviceID = port["PNPDeviceID"].ToString();
                if (pnpDeviceID.StartsWith(usbDeviceID))
                    return port["DeviceID"].ToString();
            }

            return string.Empty;
        }

        public static async Task<string> FindDiskDrive(string usbDiskDriveName)
        {
            using var diskDrivesQry = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive WHERE InterfaceType='USB'");

            using ManagementObjectCollection diskDrvRes = await diskDrivesQry.GetAsync();
            foreach (ManagementObject diskDrv in diskDrvRes.Cast<ManagementObject>())
            {
                String pnpDeviceID = diskDrv["PNPDeviceID"].ToString();

                // Matches a name preceded by "&" anywhere in the PNP ID; for example, the name "X"
                // matches an ID containing "&X".
                if (pnpDeviceID.IndexOf(("&" + usbDiskDriveName), 0) >= 0)
                {
                    // Follows WMI associations from the disk to its partitions and then to their
                    // logical disks.
                    using var partitionQry = new ManagementObjectSearcher(
                        "Associators of {Win32_DiskDrive.DeviceID='" + diskDrv["DeviceID"] + "'} where AssocClass=Win32_DiskDriveToDiskPartition");
                    using ManagementObjectCollection dPartRes = await partitionQry.GetAsync();
                    foreach (ManagementObject dPart in dPartRes.Cast<ManagementObject>())
                    {
                        using var driveQry = new ManagementObjectSearcher(
                            "associators of {Win32_DiskPartition.DeviceID='" + dPart["DeviceID"] + "'} where AssocClass = Win32_LogicalDiskToPartition");
                        using ManagementObjectCollection driveRes = await driveQry.GetAsync();

                        // Partitions without a logical disk are skipped; the first logical disk
                        // found on any partition ends the search.
                        ManagementObject firstLogical = driveRes.OfType<ManagementObject>().FirstOrDefault();

                        if (firstLogical != null)
                        {
                            return firstLogical["Name"].ToString();
                        }
                    }
                }
            }

            // Reached when no USB disk matches or none of the matching disks has a logical disk.
            return string.Empty;
        }
    }


    public static class MidaTraDeviceLookupParams
    {
        /// <summary>
        /// Requests all three identifiers. The composite ID has doubled backslashes because it goes
        /// into a WQL LIKE clause, while the COM port ID keeps single backslashes because it is
        /// compared with StartsWith.
        /// </summary>
        public static DeviceLookupParams ParamsRecoveryMode = 
            new DeviceLookupParams
            {
                Mode = DeviceLookupParams.DeviceMode.RECOVERY,
                USBDiskDriveName = "HCK",
                CompositeDeviceID = "USB\\\\VID_1D6B&PID_0106\\\\HCK",
                ComPortDeviceID = "USB\\VID_1D6B&PID_0106"
            };

        /// <summary>
        /// Only a COM port is requested, so Detect skips the composite and disk lookups.
        /// </summary>
        public static DeviceLookupParams ParamsAppMode =
            new DeviceLookupParams
            {
                Mode = DeviceLookupParams.DeviceMode.APPLICATION,
                ComPortDeviceID = "USB\\VID_0525&PID_A4A7"
            };
    }
}
