using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace RT3Updater
{
    /// <summary>
    /// Container class for event args about current progress of a file copy operation.
    /// </summary>
    public class CopyFileProgressEventArgs : EventArgs
    {
        /// <summary>
        /// The progress in percent
        /// </summary>
        public int Percent { get; private set; }

        /// <summary>
        /// The maximum percentage.
        /// </summary>
        public int MaxPercent { get; private set; }

        public CopyFileProgressEventArgs(int perc, int maxPerc)
        {
            this.Percent = perc;
            this.MaxPercent = maxPerc;
        }
    }

    /// <summary>
    /// Class to handle firmware file update.
    /// </summary>
    public class FileUpdater
    {
        public const string DEVICE_UPDATE_DIR = "update";

        private string drive;
        private string localBaseDir;

        public event EventHandler<CopyFileProgressEventArgs> CopyProgress;

        private int totalProgressPerc;
        private int progressPercSteps;

        private FwFiles fwFiles;
        public IReadOnlyList<FwFile> FwFiles { get { return this.fwFiles.Files; } }

        public enum InstallLevel
        {
            FORCE_SYSTEM_UPDATE,
            UPDATE_OLDER_VERSIONS,
        }

        [DllImport("kernel32", SetLastError = true)]
        static extern bool FlushFileBuffers(IntPtr handle);

        //----    public methods

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="drive">Drive letter of the mass storage device.</param>
        /// <param name="localDir">
        /// Local directory where software binaries are stored for copy operation. 
        /// If empty, a initial version check of the  stored binaries is performed.
        /// </param>
        public FileUpdater(string drive, string localDir)
        {
            this.drive = drive;
            this.localBaseDir = localDir;
            this.fwFiles = new FwFiles(localDir);
        }

        /// <summary>
        /// The file is copied in blocks of 1 MiB. The reported percent is the share of all copy
        /// steps done: with 2 steps, finishing the first file gives (0+100)/2 = 50.
        /// </summary>
        private async Task CopyWithProgressReport(string srcFile, string destFile)
        {
            using (var file = new FileStream(srcFile, FileMode.Open, FileAccess.Read))
            using (var outStream = new FileStream(destFile, FileMode.Create))
            {
                double filePerc = 0;
                while (true)
                {
                    byte[] buffer = new byte[1048576];
                    var len = await file.ReadAsync(buffer, 0, buffer.Length);
                    if (len == 0)
                        break;

                    await outStream.WriteAsync(buffer, 0, len);

                    filePerc = (double)file.Position / file.Length * 100;
                    if (CopyProgress != null)
                    {
                        var args = new CopyFileProgressEventArgs((this.totalProgressPerc + (int)filePerc) / this.progressPercSteps, 100);
                        CopyProgress(this, args);
                    }
                }
                // The data is forced through to the device's storage before the checksum is read
                // back, and before the device is asked to install.
                await this.FlushFileBuffersAsync(outStream);
            }
        }

        private async Task FlushFileBuffersAsync(FileStream stream)
        {
            await stream.FlushAsync();

            // FlushFileBuffers blocks, so it runs on a worker thread to keep the UI responsive.
            await Task.Run(() => {
                if (!FlushFileBuffers(stream.Handle))
                {
                    int hr = Marshal.GetLastWin32Error();
                    throw new Win32Exception(hr, "Win32 FlushFileBuffers returned error for " + stream.Name);
                }
            });
        }

        /// <summary>
        /// Deletes files in the 'update' directory of the Midatra device.
        /// </summary>
        private void CleanupUpdaterDirectory()
        {
            var updater_dir = Path.Combine(drive, DEVICE_UPDATE_DIR);
            var files = Directory.EnumerateFiles(updater_dir, "*.*");
            foreach (var file in files)
            {
                File.Delete(Path.Combine(updater_dir, file));
            }
        }

        private bool VerifyMD5(string destFile, string md5sum)
        {
            string hash = null;
            try
            {
                using (var md5 = MD5.Create())
                {
                    // destFile is the full destination path that CopyFirmwareFile passes in. Any read
                    // error is treated as a checksum mismatch.
                    using (var stream = File.OpenRead(destFile))
                    {
                        // The hash is formatted as lowercase hex without dashes, so the expected
                        // value in the MD5 file must use the same form.
                        hash = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-","").ToLower();
                    }
                }
            }
            catch
            {
                return false;
            }

            return (hash == md5sum);
        }

        /// <summary>
        /// Copy firmware file and MD5 file to the device with verification. Throws on any error.
        /// </summary>
        /// <param name="file">Firmware file type to copy</param>
        private async Task CopyFirmwareFile(FwFile file)
        {
            var destFile = Path.Combine(drive, DEVICE_UPDATE_DIR, file.DestFilename);
            await this.CopyWithProgressReport(file.FullPath, destFile);
            if (!VerifyMD5(destFile, file.MD5Info.MD5))
            {
                throw new UpdaterException("Copy file '" + file.Filename + "' failed: Invalid checksum");
            }
            // The ".md5" file is copied only after the binary's checksum has been verified, as the
            // next copy step.
            this.totalProgressPerc += 100;
            await this.CopyWithProgressReport(file.FullPath + ".md5", destFile + ".md5");
        }

        public bool FirmwareFilesPresent { get { return this.fwFiles.Files.Where(f => f.IsPresent).Count() > 0; } }

        public bool IsUpdateRequired(VersionInfo installedVersions)
        {
            foreach (var fw in fwFiles.Files)
            {
                if (fw.IsNewerThan(installedVersions))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Transfer all files (firmware files and checksum) to the 'update' directory of the device.
        /// If the firmware file is newer than the installed one on the device, copy the file. 
        /// If the file already exists on target, the file is skipped.
        /// </summary>
        /// <param name="installedVersions">Version info about the file currently installed on the device.</param>
        /// <exception cref="UpdaterException"/>
        public async Task TransferFiles(VersionInfo installedVersions, InstallLevel installLevel = InstallLevel.UPDATE_OLDER_VERSIONS)
        {
            var updater_dir = Path.Combine(drive, DEVICE_UPDATE_DIR);
            if (!Directory.Exists(updater_dir))
                Directory.CreateDirectory(updater_dir);

            if (!this.FirmwareFilesPresent)
                throw new UpdaterException("No firmware file found");

            var fw_files = new List<FwFile>();
            foreach (var fw in fwFiles.Files)
            {
                if (fw.IsPresent)
                {
                    // With a forced update, the system image can be added here and again below
                    // when it is also newer. Distinct removes that duplicate.
                    if ((installLevel == InstallLevel.FORCE_SYSTEM_UPDATE) && (fw.FileType == FwFile.FileTypeEnum.FWSYSTEM))
                    {
                        fw_files.Add(fw);
                    }
                    if (fw.IsNewerThan(installedVersions))
                        fw_files.Add(fw);
                }
            }
            fw_files = fw_files.Distinct().ToList();

            // cleanup updater dir
            CleanupUpdaterDirectory();

            this.totalProgressPerc = 0;
            // Each firmware file makes two copy steps of 100 each. With 3 files that gives 6 steps
            // and 600 in total.
            this.progressPercSteps = fw_files.Count * 2; // two files per firmware file to copy (fw and md5)
            foreach (var file in fw_files)
            {
                int done = this.totalProgressPerc;
                try
                {
                    await CopyFirmwareFile(file);
                }
                finally
                {
                    // The finally block advances the progress even when a copy fails, and the
                    // error is still passed on to the caller.
                    this.totalProgressPerc = done + 2 * 100;
                    if (CopyProgress != null)
                    {
                        CopyProgress(this, new CopyFileProgressEventArgs(this.totalProgressPerc / this.progressPercSteps, 100));
                    }
                }
            }
        }
    }
}
