/*
 * A Windows Forms updater that polls once per second for the device over serial, first in
 * application mode and then in recovery mode, shows its state, and drives a firmware update.
 * Starting from application mode sends a reboot-to-recovery command and sets REBOOTING; when a
 * later tick sees the device return in recovery mode, it runs DoFwUpdate, while a device already
 * in recovery mode is updated at once. DoFwUpdate compares the firmware files with deviceVersion
 * (filled by UpdateStatus), copies them through FileUpdater to the device drive, and then starts
 * the install over a protobuf command handler. That handler's progress and completion events run
 * after DoFwUpdate has returned and end with PostUpdate. The state, lastDeviceLookup,
 * deviceVersion, forcedUpdateAfterReboot and firmwareDirectory fields carry the process between
 * ticks, clicks and events, and the version, MD5-file and firmware-file types below supply the
 * comparison data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Updater;
using Updater.Protocols;
using Updater.Protocols.ProtoBuf;

namespace RT3Updater
{
    public class MainForm : Form
    {
        /// <summary>
        /// Set by UpdateStatus each time a newly recorded lookup finds the device in recovery mode;
        /// DoFwUpdate compares the firmware files against it.
        /// </summary>
        private VersionInfo deviceVersion;

        /// <summary>
        /// IDLE allows detection and the start button, REBOOTING waits for the device to return in
        /// recovery mode, and UPDATING makes each timer tick return without looking for devices.
        /// </summary>
        private AppState state = AppState.IDLE;

        /// <summary>
        /// Kept as a field because the install's progress and completion events arrive after
        /// DoFwUpdate has returned; CmdHandlerProtoBuf_UpdateCompleted disposes it.
        /// </summary>
        private CmdHandlerProtoBuf updateCmdHandler;

        /// <summary>
        /// Replaced only when a lookup's found/not-found result differs from this one; Empty means
        /// no device is known.
        /// </summary>
        private DeviceLookupResult lastDeviceLookup = DeviceLookupResult.Empty;
        /// <summary>
        /// Stays empty unless DetermineFirmwareDirectory finds firmware files, and the start button
        /// cannot be enabled while it is empty.
        /// </summary>
        private string firmwareDirectory = string.Empty;
        /// <summary>
        /// Holds the Ctrl choice from the start click, because in application mode the update runs
        /// later from timer_Tick, after the device has rebooted.
        /// </summary>
        private bool forcedUpdateAfterReboot;
        /// <summary>
        /// A Windows Forms timer, so ticks run on the UI thread; each tick turns it off before
        /// awaiting, so a slow lookup is not entered twice.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbVersion;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.Label lbFwDir;

        private enum AppState
        {
            IDLE,
            REBOOTING,
            UPDATING
        }

        /// <summary>
        /// Keeps the button disabled until a lookup enables it and starts polling every 1000 ms.
        /// </summary>
        public MainForm()
        {
            this.InitializeComponent();
            this.Text = this.GetFormTitle();
            this.lbStatus.Text = string.Format("{0} not connected", System.Configuration.ConfigurationManager.AppSettings["ProductName"]);
            this.btnStart.Enabled = false;
            this.timer.Interval = 1000;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.timer.Start();
        }

        /// <summary>
        /// A failure leaves firmwareDirectory empty, and since this is its only caller, the start
        /// button then stays disabled for the whole session.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                this.DetermineFirmwareDirectory();
            }
            catch (Exception exc)
            {
                this.lbFwDir.Text = "No firmware files found";
                MessageBox.Show("Could not find firmware files for update: " + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// For an entry assembly version 2.5.7 the title reads "&lt;ProductName&gt; Updater
        /// (v2.5.7)"; the revision part is not shown.
        /// </summary>
        private string GetFormTitle()
        {
            Version version = Assembly.GetEntryAssembly().GetName().Version;
            return string.Format("{0} Updater (v{1}.{2}.{3})",
                                 System.Configuration.ConfigurationManager.AppSettings["ProductName"],
                                 version.Major, version.Minor, version.Build);
        }

        /// <summary>
        /// Looks next to the executable first and then in the directory named by the FwPath app
        /// setting. The FileUpdater built with an empty drive is only used to scan files, and
        /// FirmwareFilesPresent is true when at least one known file has its ".md5" file beside it.
        /// Errors from the second probe are wrapped, and finding nothing in either place throws.
        /// </summary>
        private void DetermineFirmwareDirectory()
        {
            this.firmwareDirectory = string.Empty;
            string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            FileUpdater fileUpdater = new FileUpdater("", path);
            if (fileUpdater.FirmwareFilesPresent)
            {
                this.ShowFirmwareFilesVersionInfo(fileUpdater);
                this.firmwareDirectory = path;
                this.lbFwDir.Text = "FW source: Local";
            }
            else
            {
                try
                {
                    // A missing FwPath setting gives null, which makes Path.Combine in
                    // FwFile.FullPath throw; the catch below turns that into the "No firmware
                    // files available" message.
                    path = System.Configuration.ConfigurationManager.AppSettings["FwPath"];
                    fileUpdater = new FileUpdater("", path);
                    if (fileUpdater.FirmwareFilesPresent)
                    {
                        this.ShowFirmwareFilesVersionInfo(fileUpdater);
                        this.firmwareDirectory = path;
                        this.lbFwDir.Text = "FW source: " + this.firmwareDirectory;
                        return;
                    }
                }
                catch (Exception exc)
                {
                    throw new Exception("No firmware files available: " + exc.Message, exc);
                }
                throw new Exception("No firmware files available");
            }
        }

        /// <summary>
        /// Appends " - Firmware vX.Y.Z" to the title; an "app:3.1.4" line in the fwsystem MD5 file
        /// gives " - Firmware v3.1.4". The version needs at least three parts, because
        /// Version.ToString(3) throws otherwise.
        /// </summary>
        private void ShowFirmwareFilesVersionInfo(FileUpdater fileUpd)
        {
            System.Version version = new Version(0, 0, 0);
            // The title shows the app version taken from the fwsystem MD5 file. Without that file
            // it falls back to version 0.0.0.
            FwFile fwFile = fileUpd.FwFiles.Where(f => f.FileType == FwFile.FileTypeEnum.FWSYSTEM && f.IsPresent).FirstOrDefault();
            if (fwFile != null)
            {
                version = fwFile.MD5Info.Versions.AppVersion;
            }
            this.Text = this.GetFormTitle() + string.Format(" - Firmware v{0}", version.ToString(3));
        }

        /// <summary>
        /// Once the state is UPDATING, timer_Tick stops looking for devices and keeps the start
        /// button disabled.
        /// </summary>
        private void PreUpdate()
        {
            this.state = AppState.UPDATING;
        }

        /// <summary>
        /// Resets the form for the next device. The timer is re-enabled so that detection resumes,
        /// and the last lookup is forgotten, so the device shows as disconnected until the next
        /// lookup finds it.
        /// </summary>
        private void PostUpdate()
        {
            // hide FW source directory label
            this.lbFwDir.Text = "";
            this.lbStatus.Text = "Device not connected";
            this.lastDeviceLookup = DeviceLookupResult.Empty;
            this.state = AppState.IDLE;
            this.forcedUpdateAfterReboot = false;
            // Needed because a tick that saw UPDATING returned without turning the timer back on.
            this.timer.Enabled = true;
        }

        /// <summary>
        /// Tries the application-mode parameters first and the recovery-mode parameters second, and
        /// returns Empty if neither finds the device.
        /// </summary>
        private async Task<DeviceLookupResult> FindDevice()
        {
            // first check for MidaTra (in app mode)
            DeviceLookupResult deviceLookupResult = await DeviceDetector.Detect(MidaTraDeviceLookupParams.ParamsAppMode);
            if (deviceLookupResult.HasFound)
                return deviceLookupResult;

            // look for MidaTra in recovery mode
            deviceLookupResult = await DeviceDetector.Detect(MidaTraDeviceLookupParams.ParamsRecoveryMode);
            if (deviceLookupResult.HasFound)
                return deviceLookupResult;

            return DeviceLookupResult.Empty;
        }

        /// <summary>
        /// Later checks overwrite earlier text, so a found device beats "restarting", which beats
        /// "not connected". In recovery mode it opens a short-lived protobuf connection to read
        /// hardware and software info, which also refreshes deviceVersion; any exception from that
        /// exchange reaches the caller.
        /// </summary>
        private async Task UpdateStatus()
        {
            this.lbStatus.Text = string.Format("{0} not connected", System.Configuration.ConfigurationManager.AppSettings["ProductName"]);
            if (this.state == AppState.REBOOTING)
            {
                this.lbStatus.Text = string.Format("{0} is restarting. Please wait...", System.Configuration.ConfigurationManager.AppSettings["ProductName"]);
            }
            if (this.lastDeviceLookup.HasFound)
            {
                var mode = lastDeviceLookup.LookupParams.Mode;
                if (mode == DeviceLookupParams.DeviceMode.APPLICATION)
                {
                    this.lbStatus.Text = string.Format("{0} connected | {1}", System.Configuration.ConfigurationManager.AppSettings["ProductName"], lastDeviceLookup.COMPort);
                }
                else if (mode == DeviceLookupParams.DeviceMode.RECOVERY)
                {
                    using (var cmdHandler = new CmdHandlerProtoBuf(lastDeviceLookup.CreateSerialTransport(), true))
                    {
                        // get HW version
                        var versionResp = await cmdHandler.GetInfoHwSw();
                        deviceVersion = VersionInfo.FromHwSwInfo(versionResp);

                        // The serial number is zero-padded to six digits, so 4711 shows as "SN
                        // 004711", and the OS build date is printed as yyyyMMdd-HHmm.
                        this.lbStatus.Text = $"{System.Configuration.ConfigurationManager.AppSettings["ProductName"]} ({lastDeviceLookup.COMPort})!    " +
                        $"SN {versionResp.Serialno.ToString().PadLeft(6,'0')} | " +
                        $"APP {deviceVersion.AppVersion.Major}.{deviceVersion.AppVersion.Minor}.{deviceVersion.AppVersion.Build}, " +
                        $"TU {deviceVersion.TUVersion.Major}.{deviceVersion.TUVersion.Minor}.{deviceVersion.TUVersion.Build}, " +
                        $"OS {deviceVersion.OSBuildDate.ToString("yyyyMMdd-HHmm")}"; 
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when the found/not-found result flips, so a device that stays connected is
        /// queried once and not on every tick.
        /// </summary>
        private async void timer_Tick(object sender, EventArgs e)
        {
            // The UPDATING branch returns with the timer still off; PostUpdate turns it back on.
            this.timer.Enabled = false;
            if (this.state == AppState.UPDATING)
            {
                this.btnStart.Enabled = false;
                return;
            }
            try
            {
                DeviceLookupResult result = await FindDevice();
                // Only a change in HasFound counts, so a device that changes mode is seen again
                // only after a tick in which it was absent, as it is during a reboot.
                if (result.HasFound != this.lastDeviceLookup.HasFound)
                {
                    this.lastDeviceLookup = result;
                    try
                    {
                        await UpdateStatus();
                        // The device returning in recovery mode after a requested reboot starts
                        // the update with the Ctrl choice saved at click time. State goes to IDLE
                        // first, so a declined or failed update leaves the form idle.
                        if (this.state == AppState.REBOOTING && result.HasFound && result.LookupParams.Mode == DeviceLookupParams.DeviceMode.RECOVERY)
                        {
                            this.state = AppState.IDLE;
                            await DoFwUpdate(this.forcedUpdateAfterReboot);
                        }
                    }
                    catch
                    {
                        // After an exception, for example from the recovery-mode info query, the
                        // device is forgotten, so the next tick that finds it counts as a change
                        // and tries again.
                        this.lastDeviceLookup = Updater.DeviceLookupResult.Empty;
                        this.state = AppState.IDLE;
                    }
                    finally
                    {
                        this.btnStart.Enabled = (this.state == AppState.IDLE) && (this.lastDeviceLookup.HasFound) && (this.firmwareDirectory != string.Empty);
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached after both a completed tick and a swallowed lookup error, so polling resumes
            // either way.
            this.timer.Enabled = true;
        }

        /// <summary>
        /// Sends the JSON reboot command over the application-mode serial port. On a send error it
        /// shows a message and returns with the state unchanged.
        /// </summary>
        private async void RebootToRecoveryMode()
        {
            try
            {
                using (var cmdHandler = new CmdHandlerJson(lastDeviceLookup.CreateSerialTransport(), true))
                {
                    cmdHandler.BootToRecoveryMode();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error sending BootToRecovery cmd: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // UpdateStatus still sees the application-mode lookup here, so the status shows
            // "connected" until a tick finds the device gone and shows the restarting text.
            state = AppState.REBOOTING;
            btnStart.Enabled = false;
            await UpdateStatus();
        }

        /// <summary>
        /// A forced call uses FORCE_SYSTEM_UPDATE, which copies the fwsystem file even when it is
        /// not newer. Declining the prompt returns before the state changes. On success it returns
        /// with state UPDATING and the completion event ends the update.
        /// </summary>
        private async Task DoFwUpdate(bool forced)
        {
            FileUpdater.InstallLevel level = FileUpdater.InstallLevel.UPDATE_OLDER_VERSIONS;
            try
            {
                // The copy target is the mass-storage drive from the last lookup, and the
                // constructor scans firmwareDirectory again at this moment.
                FileUpdater fileUpdater = new FileUpdater(this.lastDeviceLookup.DiskDrive, this.firmwareDirectory);
                if (forced)
                {
                    level = FileUpdater.InstallLevel.FORCE_SYSTEM_UPDATE;
                }
                else if (!fileUpdater.IsUpdateRequired(deviceVersion))
                {
                    // Reached when no present file is newer, for example an fwsystem file whose
                    // app version, TU version and build date do not exceed the device's, and an
                    // updater file not above its updater version. The disk image never counts. Yes
                    // forces the fwsystem copy anyway.
                    System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.MessageBox.Show("The installed firmware on the RT3 device is already up-to-date. Do you want to proceed anyway?", "Info", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    if (dialogResult == DialogResult.Yes)
                    {
                        level = FileUpdater.InstallLevel.FORCE_SYSTEM_UPDATE;
                    }
                    else
                    {
                        return;
                    }
                }
                this.PreUpdate();
                switch (level)
                {
                    case FileUpdater.InstallLevel.UPDATE_OLDER_VERSIONS:
                        lbFwDir.Text = "Updating: Older versions only";
                        break;
                    case FileUpdater.InstallLevel.FORCE_SYSTEM_UPDATE:
                        lbFwDir.Text = "Updating: SYSTEM";
                        break;
                }
                // The bar first shows copy progress from 0 to 100 and is then reused for the
                // device's install progress from UpdateInProgress.
                fileUpdater.CopyProgress += (s, args) => { progressBar.Value = args.Percent; };
                this.progressBar.Value = 0;
                // Throws UpdaterException when no firmware file is present or a copied file's
                // checksum does not match; the outer catch shows it and resets, because PreUpdate
                // has already run.
                await fileUpdater.TransferFiles(deviceVersion, level);
                this.lbStatus.Text = "Device update started... please wait";
                // This handler stays open after the method returns, because completion arrives
                // later through UpdateCompleted, which disposes it. It is disposed here only on a
                // failed start.
                this.updateCmdHandler = new CmdHandlerProtoBuf(lastDeviceLookup.CreateSerialTransport(), true);
                try
                {
                    // Handlers are attached and listening starts before StartUpdate, so a listener
                    // exists for events the device sends once the start command goes out.
                    this.updateCmdHandler.UpdateInProgress += new EventHandler<UpdateEventEventArgs<EvtUpdateInProgress>>(this.CmdHandlerProtoBuf_UpdateInProgress);
                    this.updateCmdHandler.UpdateCompleted += new EventHandler<UpdateEventEventArgs<EvtUpdateResult>>(this.CmdHandlerProtoBuf_UpdateCompleted);
                    this.updateCmdHandler.ListenToUpdateEvents();
                    await this.updateCmdHandler.StartUpdate();
                    // Leaves the state UPDATING; PostUpdate runs later from
                    // CmdHandlerProtoBuf_UpdateCompleted.
                    return;
                }
                catch (Exception ex)
                {
                    this.lbStatus.Text = "ERROR!";
                    System.Windows.Forms.MessageBox.Show("Update failed to start!" + "\r\n\r\n" + "Error: " + ex.Message, "Update failed", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    this.updateCmdHandler.Dispose();
                    this.PostUpdate();
                    return;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error: " + ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                // Resets only if PreUpdate ran; an error before it, such as an unreadable MD5 file
                // while FileUpdater is being built, leaves the state as it was.
                if (this.state == AppState.UPDATING)
                {
                    this.PostUpdate();
                }
            }
        }

        /// <summary>
        /// Holding Ctrl while clicking forces a system update. In application mode the device is
        /// first rebooted into recovery mode and the choice is saved for later; in recovery mode
        /// the update runs at once.
        /// </summary>
        private async void btnStart_Click(object sender, EventArgs e)
        {
            bool forced = ((ModifierKeys & Keys.Control) == Keys.Control);
            if (!this.lastDeviceLookup.HasFound)
            {
                System.Windows.Forms.MessageBox.Show(string.Format("{0} is not connected", System.Configuration.ConfigurationManager.AppSettings["ProductName"]), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            else
            {
                if (this.lastDeviceLookup.LookupParams.Mode == Updater.DeviceLookupParams.DeviceMode.APPLICATION)
                {
                    System.Windows.Forms.MessageBox.Show("The device is now rebooting in recovery mode. Please wait.", "Attention", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    this.forcedUpdateAfterReboot = forced;
                    this.RebootToRecoveryMode();
                }
                else
                {
                    await DoFwUpdate(forced);
                }
            }
        }

        /// <summary>
        /// Called when the device reports the install result; it stops listening, releases the
        /// handler and shows the outcome. PostUpdate goes through Invoke so its control and timer
        /// changes run on the form's UI thread.
        /// </summary>
        private void CmdHandlerProtoBuf_UpdateCompleted(object sender, UpdateEventEventArgs<EvtUpdateResult> e)
        {
            updateCmdHandler.StopListenToUpdateEvents();
            updateCmdHandler.Dispose();
            if (e.Event.Result == UpdateResult.UpdresSuccess)
            {
                System.Windows.Forms.MessageBox.Show("Update completed successfully!");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(string.Format("Update error on device: [{0}] {1}", e.Event.Result.ToString(), e.Event.ErrMsg), "Update failed", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
            {
                this.PostUpdate();
            }));
        }

        /// <summary>
        /// The device-reported progress is truncated to int and set on the UI thread through
        /// Invoke; ProgressBar.Value throws for values outside Minimum..Maximum, which default to
        /// 0..100.
        /// </summary>
        private void CmdHandlerProtoBuf_UpdateInProgress(object sender, UpdateEventEventArgs<EvtUpdateInProgress> e)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                progressBar.Value = (int)e.Event.Progress;
            }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a fixed 488x140 dialog with the start button at the top, the progress bar and
        /// firmware-source label below it, and a bottom-docked status strip, and wires the Click
        /// and Shown handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbVersion = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbFwDir = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbStatus = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btnStart = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.lbVersion.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lbVersion.AutoSize = true;
            this.lbVersion.BackColor = System.Drawing.Color.Gold;
            this.lbVersion.Location = new System.Drawing.Point(437, 75);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(37, 13);
            this.lbVersion.TabIndex = 1;
            this.lbVersion.Text = "v1.0.1";
            this.panel2.Controls.Add(this.lbFwDir);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.progressBar);
            this.panel2.Controls.Add(this.btnStart);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(488, 140);
            this.panel2.TabIndex = 5;
            this.lbFwDir.AutoSize = true;
            this.lbFwDir.Location = new System.Drawing.Point(12, 88);
            this.lbFwDir.Name = "lbFwDir";
            this.lbFwDir.Size = new System.Drawing.Size(70, 13);
            this.lbFwDir.TabIndex = 7;
            this.lbFwDir.Text = "FW directory:";
            this.panel1.Controls.Add(this.lbStatus);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 115);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(488, 25);
            this.panel1.TabIndex = 6;
            this.lbStatus.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.lbStatus.BackColor = System.Drawing.SystemColors.Control;
            this.lbStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lbStatus.Location = new System.Drawing.Point(5, 2);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(480, 20);
            this.lbStatus.TabIndex = 0;
            this.lbStatus.Text = "... not connected";
            this.progressBar.Location = new System.Drawing.Point(12, 62);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(464, 23);
            this.progressBar.TabIndex = 5;
            this.btnStart.Location = new System.Drawing.Point(160, 6);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(202, 43);
            this.btnStart.TabIndex = 4;
            this.btnStart.Text = "Start update";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(488, 140);
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.lbVersion);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.Name = "MainForm";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "StartSem Update";
            base.Shown += new System.EventHandler(this.MainForm_Shown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }

    /// <summary>
    /// Version and build information read from the device
    /// </summary>
    public class VersionInfo
    {
        /// <summary>
        /// For a device all four fields come from FromHwSwInfo; for a firmware file MD5File sets
        /// only those whose lines appear, so missing ones stay null, or DateTime.MinValue for the
        /// date.
        /// </summary>
        public System.Version AppVersion;
        public System.Version TUVersion;
        public System.Version UpdaterVersion;
        public System.DateTime OSBuildDate;

        /// <summary>
        /// OsBuildDate is read as seconds counted from 1970-01-01 00:00, so 86400 becomes
        /// 1970-01-02 00:00.
        /// </summary>
        public static VersionInfo FromHwSwInfo(RespInfoHwSw hwSwInfo)
        {
            return new VersionInfo
            {
                AppVersion = new Version((int)hwSwInfo.AppVerMajor, (int)hwSwInfo.AppVerMinor, (int)hwSwInfo.AppVerRevision),
                TUVersion = new Version((int)hwSwInfo.TuVerMajor, (int)hwSwInfo.TuVerMinor, (int)hwSwInfo.TuVerRevision),
                UpdaterVersion = new Version((int)hwSwInfo.UpdaterVerMajor, (int)hwSwInfo.UpdaterVerMinor, (int)hwSwInfo.UpdaterVerRevision),
                OSBuildDate = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(hwSwInfo.OsBuildDate)
            };
        }
    }

    /// <summary>
    /// Class to load a firmware MD5 file.
    /// </summary>
    public static class MD5File
    {
        /// <summary>
        /// Gets the firmware info from a MD5 file.
        /// </summary>
        /// <param name="md5file">Name of the MD5 file.</param>
        /// <returns>The version of the given MD5 file.</returns>
        /// <exception cref="UpdaterException">Is thrown on any error with the file.</exception>
        public static MD5FileInfo FromFile(string md5file)
        {
            // The first line is the checksum and each later line is "key:value" with key app, tu,
            // updater or build, such as "app:2.0.1"; unknown keys and lines without a colon are
            // ignored.
            var md5Info = new MD5FileInfo();
            try
            {
                using (var sr = File.OpenText(md5file))
                {
                    // An empty file makes ReadLine return null, so the Trim below throws and the
                    // file is reported as invalid.
                    var firstLine = sr.ReadLine();
                    // VerifyMD5 compares this string case-sensitively with a lowercase hex hash,
                    // so the stored checksum must be lowercase hex to match.
                    md5Info.MD5 = firstLine.Trim(new char[] { '\r', '\n', ' ' });
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Splitting at the first colon only lets a value contain further colons;
                        // keys must match exactly, including case.
                        var parts = line.Split(new char[] { ':' }, 2);
                        if (parts.Length == 2)
                        {
                            if (parts[0] == "app")
                            {
                                md5Info.Versions.AppVersion = System.Version.Parse(parts[1]);
                            }
                            else if (parts[0] == "tu")
                            {
                                md5Info.Versions.TUVersion = System.Version.Parse(parts[1]);
                            }
                            else if (parts[0] == "updater")
                            {

                                md5Info.Versions.UpdaterVersion = System.Version.Parse(parts[1]);
                            }
                            else if (parts[0] == "build") // contains YYYYMMDDhhmm
                            {
                                // The value must be exactly twelve digits for year, month, day,
                                // hour and minute; anything else throws and is reported as an
                                // invalid MD5 file.
                                md5Info.Versions.OSBuildDate = DateTime.ParseExact(parts[1], "yyyyMMddHHmm", System.Globalization.CultureInfo.InvariantCulture);
                            }
                        }
                    }
                    return md5Info;
                }
            }
            catch (FileNotFoundException)
            {
                // A missing file gets its own message, while all other failures, including parse
                // errors, become "Invalid MD5 file" with the cause's message.
                throw new UpdaterException("Unable to open MD5 file '" + md5file + "'");
            }
            catch (Exception ex)
            {
                throw new UpdaterException("Invalid MD5 file '" + md5file + "': " + ex.Message);
            }
        }

        public class MD5FileInfo
        {
            public string MD5;
            /// <summary>
            /// Starts as an empty VersionInfo so FromFile can set fields one by one as their lines
            /// appear.
            /// </summary>
            public VersionInfo Versions = new VersionInfo();
        }
    }

    /// <summary>
    /// Container class for a Firmware file like the FW system image, the FW updater or the disk drive image
    /// </summary>
    public class FwFile
    {
        public enum FileTypeEnum
        {
            DISKIMAGE,
            FWSYSTEM,
            FWUPDATER,
        }

        /// <summary>
        /// Type of the firmware file
        /// </summary>
        public FileTypeEnum FileType { get; private set; }

        /// <summary>
        /// Path to the directory where the fw file is located.
        /// </summary>
        public string Directory { get; private set; }

        /// <summary>
        /// Filename of the FW binary file
        /// </summary>
        public string Filename { get; private set; }

        /// <summary>
        /// Target filename on the device to copy the file to.
        /// </summary>
        public string DestFilename { get; set; }

        /// <summary>
        /// Presence indicator if fw file and matching MD5 file are present on disk
        /// </summary>
        public bool IsPresent { get; private set; }

        /// <summary>
        /// Full path to the firmware file
        /// </summary>
        public string FullPath
        {
            // Built from Directory and Filename on each call, so changing DestFilename does not
            // affect the source path.
            get { return System.IO.Path.Combine(Directory, Filename); }
        }

        /// <summary>
        /// Firmware info from the MD5 file
        /// </summary>
        public MD5File.MD5FileInfo MD5Info { get; private set; }

        public FwFile(FileTypeEnum type, string directory, string filename)
        {
            this.FileType = type;
            this.Directory = directory;
            this.Filename = filename;
            // DestFilename defaults to the source name and is the name used in the device's update
            // folder.
            this.DestFilename = filename;
            this.IsPresent = false;
        }

        /// <summary>
        /// Checks if the firmware file and the MD5 file are present on disk. If they are, load the MD5 info.
        /// </summary>
        /// <param name="directory"></param>
        public void Lookup(string directory)
        {
            string md5File = this.FullPath + ".md5";
            this.IsPresent = false;
            // Present only when both the binary and its ".md5" file exist; an unreadable MD5 file
            // makes this method throw UpdaterException, and so does the FwFiles constructor that
            // calls it.
            if (File.Exists(this.FullPath) && File.Exists(md5File))
            {
                this.MD5Info = MD5File.FromFile(md5File);
                this.IsPresent = true;
            }
        }

        /// <summary>
        /// Checks if the FW file contains a newer version than the one on the device
        /// </summary>
        /// <param name="deviceVersion"></param>
        /// <returns></returns>
        public bool IsNewerThan(VersionInfo deviceVersion)
        {
            if (this.IsPresent)
            {
                switch (this.FileType)
                {
                    // The disk image is never newer, so TransferFiles, which adds only newer files
                    // or a forced fwsystem file, never selects it.
                    case FileTypeEnum.DISKIMAGE:
                        return false;
                    case FileTypeEnum.FWSYSTEM:
                        // Any one higher part is enough: a file with app 1.0.0 and TU 2.1.0
                        // against a device with app 1.1.0 and TU 2.0.0 counts as newer.
                        return ((this.MD5Info.Versions.AppVersion.CompareTo(deviceVersion.AppVersion) > 0) ||
                                (this.MD5Info.Versions.TUVersion.CompareTo(deviceVersion.TUVersion) > 0) ||
                                (this.MD5Info.Versions.OSBuildDate > deviceVersion.OSBuildDate));
                    case FileTypeEnum.FWUPDATER:
                        return (this.MD5Info.Versions.UpdaterVersion.CompareTo(deviceVersion.UpdaterVersion) > 0);
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Container class for the firmware binaries and files
    /// </summary>
    public class FwFiles : IEnumerable<FwFile>
    {
        /// <summary>
        /// The fixed names looked up in the firmware directory; each file also needs
        /// "&lt;name&gt;.md5" beside it to count as present.
        /// </summary>
        private readonly Dictionary<FwFile.FileTypeEnum, string> fileList = new Dictionary<FwFile.FileTypeEnum, string>
        {
            { FwFile.FileTypeEnum.DISKIMAGE, "diskimg.gz" },
            { FwFile.FileTypeEnum.FWSYSTEM, "fwsystem"},
            { FwFile.FileTypeEnum.FWUPDATER, "fwupdater" }
        };

        private List<FwFile> files = new List<FwFile>();

        public IReadOnlyList<FwFile> Files { get { return this.files.AsReadOnly(); } }

        /// <summary>
        /// Builds one FwFile per known type and checks the disk at once, so presence reflects the
        /// moment of construction; the form builds a new FileUpdater whenever it needs a fresh
        /// scan.
        /// </summary>
        public FwFiles(string directory)
        {
            foreach (KeyValuePair<FwFile.FileTypeEnum, string> kvp in fileList)
            {
                FwFile fw = new FwFile(kvp.Key, directory, kvp.Value);
                fw.Lookup(directory);
                files.Add(fw);
            }
        }

        //-- IEnumerable

        public IEnumerator<FwFile> GetEnumerator()
        {
            return this.files.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.files.GetEnumerator();
        }
    }

    /// <summary>
    /// Carries file and checksum errors whose message text the form shows to the user.
    /// </summary>
    public class UpdaterException : Exception
    {
        public UpdaterException(string msg, Exception innerEx = null) : base(msg, innerEx) { }
    }

}
