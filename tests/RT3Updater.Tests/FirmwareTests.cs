/*
 * Builds firmware fixtures in fresh temporary directories and checks three things: how .md5 files
 * are read, how firmware versions are compared with a device, and which images get copied to a
 * drive. Firmware.Write puts each binary beside a .md5 file. The first line of that file is the
 * checksum and the other lines give app, tu, updater and build. Firmware.Device builds the
 * VersionInfo that these files are compared against.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Updater;
using Xunit;

namespace RT3Updater.Tests
{
    public static class Firmware
    {
        public static string TempDir()
        {
            // The 'N' format gives 32 hex digits with no hyphens, so each call gets its own
            // directory and tests never see each other's files.
            var dir = Path.Combine(Path.GetTempPath(), "rt3test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// BitConverter writes dash-separated upper-case pairs, so removing the dashes and lowering
        /// the case turns bytes AB 01 into "AB-01" and then "ab01".
        /// </summary>
        public static string Md5Hex(byte[] data) =>
            BitConverter.ToString(MD5.Create().ComputeHash(data)).Replace("-", "").ToLower();

        /// <summary>Writes a firmware binary and its .md5 file with the given versions.</summary>
        public static void Write(string dir, string name, string app = "1.0.0", string tu = "1.0.0", string updater = "1.0.0",
            string build = "202401011200", string md5 = null)
        {
            var data = System.Text.Encoding.ASCII.GetBytes(name + app + tu + updater + build);
            File.WriteAllBytes(Path.Combine(dir, name), data);
            // Passing md5 replaces the real checksum on the first line, which is how a test
            // produces a file whose checksum does not match its data.
            File.WriteAllText(Path.Combine(dir, name + ".md5"),
                (md5 ?? Md5Hex(data)) + "\napp:" + app + "\ntu:" + tu + "\nupdater:" + updater + "\nbuild:" + build + "\n");
        }

        /// <summary>
        /// The build time is fixed at 1 January 12:00, so the default year 2024 equals Write's
        /// default build 202401011200.
        /// </summary>
        public static VersionInfo Device(string app = "1.0.0", string tu = "1.0.0", string updater = "1.0.0", int year = 2024) =>
            new VersionInfo { AppVersion = Version.Parse(app), TUVersion = Version.Parse(tu), UpdaterVersion = Version.Parse(updater),
                OSBuildDate = new DateTime(year, 1, 1, 12, 0, 0) };
    }

    public class FirmwareTests
    {
        [Fact]
        public void Md5FileGivesChecksumVersionsAndBuildDate()
        {
            var dir = Firmware.TempDir();
            Firmware.Write(dir, "fwsystem", app: "2.1.3", tu: "1.4.0", updater: "3.0.1", build: "202312241830", md5: "0123abcd");

            // The md5 given is not the hash of the data, yet it is expected back unchanged, so
            // reading the file does not hash the binary. The build 202312241830 reads as year,
            // month, day, hour and minute.
            var info = MD5File.FromFile(Path.Combine(dir, "fwsystem.md5"));

            Assert.Equal("0123abcd", info.MD5);
            Assert.Equal(new Version(2, 1, 3), info.Versions.AppVersion);
            Assert.Equal(new Version(1, 4, 0), info.Versions.TUVersion);
            Assert.Equal(new Version(3, 0, 1), info.Versions.UpdaterVersion);
            Assert.Equal(new DateTime(2023, 12, 24, 18, 30, 0), info.Versions.OSBuildDate);
        }

        [Fact]
        public void EmptyOrMissingMd5FileThrowsUpdaterException()
        {
            var dir = Firmware.TempDir();
            var empty = Path.Combine(dir, "empty.md5");
            File.WriteAllText(empty, "");

            // Both failures throw UpdaterException and are told apart only by message text.
            Assert.Contains("Invalid MD5 file", Assert.Throws<UpdaterException>(() => MD5File.FromFile(empty)).Message);
            Assert.Contains("Unable to open", Assert.Throws<UpdaterException>(() => MD5File.FromFile(Path.Combine(dir, "none.md5"))).Message);
        }

        static FwFile Lookup(FwFile.FileTypeEnum type, string name, string app = "1.0.0", string tu = "1.0.0", string updater = "1.0.0", string build = "202401011200")
        {
            var dir = Firmware.TempDir();
            Firmware.Write(dir, name, app, tu, updater, build);
            // Lookup must run before IsNewerThan means anything; the last case of
            // UpdaterIsNewerOnItsVersionAndDiskImageNever shows an FwFile that was never looked
            // up.
            var fw = new FwFile(type, dir, name);
            fw.Lookup(dir);
            return fw;
        }

        [Fact]
        public void SystemImageIsNewerOnAppTuOrBuildDate()
        {
            // The device is 1.0.0 everywhere with build 2024-01-01 12:00. A higher updater version
            // alone does not make a system image newer. A higher app or tu version does, and so
            // does a build one minute later (12:01).
            var device = Firmware.Device();
            Assert.False(Lookup(FwFile.FileTypeEnum.FWSYSTEM, "fwsystem", updater: "9.0.0").IsNewerThan(device));
            Assert.True(Lookup(FwFile.FileTypeEnum.FWSYSTEM, "fwsystem", app: "1.0.1").IsNewerThan(device));
            Assert.True(Lookup(FwFile.FileTypeEnum.FWSYSTEM, "fwsystem", tu: "1.1.0").IsNewerThan(device));
            Assert.True(Lookup(FwFile.FileTypeEnum.FWSYSTEM, "fwsystem", build: "202401011201").IsNewerThan(device));
            // The app is older and the 2030 build is older than the device's 2031 build, so the
            // image is not newer.
            Assert.False(Lookup(FwFile.FileTypeEnum.FWSYSTEM, "fwsystem", app: "0.9.9", build: "203001011200").IsNewerThan(Firmware.Device(year: 2031)));
        }

        [Fact]
        public void UpdaterIsNewerOnItsVersionAndDiskImageNever()
        {
            var device = Firmware.Device();
            // An updater image is judged by its updater version only. A disk image is never newer,
            // even with every version raised.
            Assert.True(Lookup(FwFile.FileTypeEnum.FWUPDATER, "fwupdater", updater: "1.0.1").IsNewerThan(device));
            Assert.False(Lookup(FwFile.FileTypeEnum.FWUPDATER, "fwupdater", app: "5.0.0").IsNewerThan(device));
            Assert.False(Lookup(FwFile.FileTypeEnum.DISKIMAGE, "diskimg.gz", app: "9.0.0", updater: "9.0.0").IsNewerThan(device));
            // With no Lookup call and no file in the directory, the FwFile is expected to report
            // not newer rather than throw.
            Assert.False(new FwFile(FwFile.FileTypeEnum.FWSYSTEM, Firmware.TempDir(), "fwsystem").IsNewerThan(device));
        }

        [Fact]
        public void VersionInfoFromHwSwInfo()
        {
            // OsBuildDate counts seconds from 1970-01-01: 86400 + 3600 = 90000 seconds is one day
            // and one hour, giving 1970-01-02 01:00.
            var info = VersionInfo.FromHwSwInfo(new RespInfoHwSw { AppVerMajor = 1, AppVerMinor = 2, AppVerRevision = 3,
                TuVerMajor = 4, TuVerMinor = 5, TuVerRevision = 6, UpdaterVerMajor = 7, UpdaterVerMinor = 8, UpdaterVerRevision = 9,
                OsBuildDate = 86400 + 3600 });

            Assert.Equal(new Version(1, 2, 3), info.AppVersion);
            Assert.Equal(new Version(4, 5, 6), info.TUVersion);
            Assert.Equal(new Version(7, 8, 9), info.UpdaterVersion);
            Assert.Equal(new DateTime(1970, 1, 2, 1, 0, 0), info.OSBuildDate);
        }
    }

    public class FileUpdaterTests
    {
        /// <summary>
        /// Only fwsystem (app 2.0.0) is ahead of a default 1.0.0 device. The stale file lets tests
        /// see that the update folder is cleared.
        /// </summary>
        static (string fw, string drive) Setup()
        {
            var fw = Firmware.TempDir();
            Firmware.Write(fw, "fwsystem", app: "2.0.0");
            Firmware.Write(fw, "fwupdater");
            Firmware.Write(fw, "diskimg.gz");
            var drive = Firmware.TempDir();
            Directory.CreateDirectory(Path.Combine(drive, "update"));
            File.WriteAllText(Path.Combine(drive, "update", "stale"), "old");
            return (fw, drive);
        }

        /// <summary>
        /// The names are sorted so the result does not depend on the order in which the file system
        /// lists them.
        /// </summary>
        static string[] Copied(string drive) =>
            Directory.GetFiles(Path.Combine(drive, "update")).Select(Path.GetFileName).OrderBy(n => n).ToArray();

        [Fact]
        public async Task TransferCopiesOnlyNewerFilesWithTheirMd5AndReportsProgress()
        {
            var (fw, drive) = Setup();
            var updater = new FileUpdater(drive, fw);
            var progress = new List<int>();
            var maxima = new HashSet<int>();
            updater.CopyProgress += (s, e) => { progress.Add(e.Percent); maxima.Add(e.MaxPercent); };

            Assert.True(updater.IsUpdateRequired(Firmware.Device()));
            // The firmware is only read: a file that another reader holds open, sharing only reading, is copied all the same.
            using (File.OpenRead(Path.Combine(fw, "fwsystem")))
                await updater.TransferFiles(Firmware.Device());

            // Only the newer system image and its .md5 remain: the stale file is gone and the
            // unchanged images were skipped.
            Assert.Equal(new[] { "fwsystem", "fwsystem.md5" }, Copied(drive));
            Assert.Equal(File.ReadAllBytes(Path.Combine(fw, "fwsystem")), File.ReadAllBytes(Path.Combine(drive, "update", "fwsystem")));
            // Progress must end at 100, report a maximum of 100 in every event and never go
            // backwards.
            Assert.Equal(100, progress.Last());
            Assert.Equal(new[] { 100 }, maxima);
            Assert.True(progress.SequenceEqual(progress.OrderBy(p => p)));
        }

        [Fact]
        public async Task ForcedSystemUpdateCopiesTheSystemImageOnce()
        {
            var (fw, drive) = Setup();
            var updater = new FileUpdater(drive, fw);

            // Equal app versions mean no update is required, yet FORCE_SYSTEM_UPDATE copies the
            // system image anyway.
            Assert.False(updater.IsUpdateRequired(Firmware.Device(app: "2.0.0")));
            await updater.TransferFiles(Firmware.Device(app: "2.0.0"), FileUpdater.InstallLevel.FORCE_SYSTEM_UPDATE);
            Assert.Equal(new[] { "fwsystem", "fwsystem.md5" }, Copied(drive));

            var progress = new List<int>();
            updater.CopyProgress += (s, e) => progress.Add(e.Percent);
            // A second forced transfer still leaves a single pair of files. The handler was
            // attached only after the first transfer, so only this transfer's events are recorded.
            await updater.TransferFiles(Firmware.Device(), FileUpdater.InstallLevel.FORCE_SYSTEM_UPDATE);
            Assert.Equal(new[] { "fwsystem", "fwsystem.md5" }, Copied(drive));
            Assert.Equal(100, progress.Last());
        }

        [Fact]
        public async Task ChecksumMismatchStopsTheTransfer()
        {
            var fw = Firmware.TempDir();
            // The given checksum is written in place of the real one, so the copy check must fail.
            Firmware.Write(fw, "fwsystem", app: "2.0.0", md5: "00000000000000000000000000000000");
            var drive = Firmware.TempDir();

            var ex = await Assert.ThrowsAsync<UpdaterException>(() => new FileUpdater(drive, fw).TransferFiles(Firmware.Device()));
            Assert.Equal("Copy file 'fwsystem' failed: Invalid checksum", ex.Message);
            // The .md5 file must not reach the drive once the checksum check fails.
            Assert.False(File.Exists(Path.Combine(drive, "update", "fwsystem.md5")));
        }
    }
}
