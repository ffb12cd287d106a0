/*
 * Runs the update flow end to end against a Device started on a fresh temporary drive. The flow
 * finds the device in application mode and reboots it to recovery with a JSON command. It then
 * reads versions over protobuf, copies newer firmware to the drive, starts the update and checks
 * the versions reported afterwards.
 */
using System;
using System.Threading.Tasks;
using RT3Device;
using Updater;
using Updater.Protocols;
using Updater.Protocols.ProtoBuf;
using Xunit;

namespace RT3Updater.Tests
{
    /// <summary>The library joined as MainForm joins it, against the device stand-in.</summary>
    public class UpdateFlowTests
    {
        static Device StartDevice(bool recovery)
        {
            DeviceDetectionTests.Repository();
            // The caller owns the started device and stops it by disposing it.
            var device = new Device(Firmware.TempDir()) { Recovery = recovery, RebootDelayMs = 300 };
            device.Start();
            return device;
        }

        static async Task<DeviceLookupResult> WaitFor(DeviceLookupParams lookup)
        {
            // It makes up to 100 tries 100 ms apart, roughly ten seconds plus detection time,
            // before failing with the mode in the message.
            for (int i = 0; i < 100; i++)
            {
                var result = await DeviceDetector.Detect(lookup);
                if (result.HasFound) return result;
                await Task.Delay(100);
            }
            throw new TimeoutException("device not found in mode " + lookup.Mode);
        }

        static async Task<DeviceLookupResult> RebootToRecovery()
        {
            // The reboot command goes over JSON in application mode; the recovery-mode search then
            // waits for the device to reappear.
            var app = await WaitFor(MidaTraDeviceLookupParams.ParamsAppMode);
            using (var cmdHandler = new CmdHandlerJson(app.CreateSerialTransport(), true))
                cmdHandler.BootToRecoveryMode();
            return await WaitFor(MidaTraDeviceLookupParams.ParamsRecoveryMode);
        }

        static async Task<VersionInfo> ReadVersions(DeviceLookupResult found)
        {
            using (var cmdHandler = new CmdHandlerProtoBuf(found.CreateSerialTransport(), true))
                return VersionInfo.FromHwSwInfo(await cmdHandler.GetInfoHwSw());
        }

        [Fact]
        public async Task DeviceInApplicationModeRebootsIntoRecoveryMode()
        {
            using (var device = StartDevice(recovery: false))
            {
                var found = await RebootToRecovery();
                Assert.Equal(device.PortName, found.COMPort);
                Assert.Equal(device.Drive, found.DiskDrive);
            }
        }

        [Fact]
        public async Task UpdateInRecoveryModeInstallsTheNewFirmware()
        {
            using (var device = StartDevice(recovery: true))
            {
                var found = await WaitFor(MidaTraDeviceLookupParams.ParamsRecoveryMode);
                var fw = Firmware.TempDir();
                Firmware.Write(fw, "fwsystem", app: "2.0.0", tu: "1.5.0", build: "202501011200");
                Firmware.Write(fw, "fwupdater", updater: "1.1.0");
                // Which files are copied is decided against the versions read from the device
                // itself.
                await new FileUpdater(found.DiskDrive, fw).TransferFiles(await ReadVersions(found));

                var progress = 0u;
                var done = new TaskCompletionSource<EvtUpdateResult>();
                using (var cmdHandler = new CmdHandlerProtoBuf(found.CreateSerialTransport(), true))
                {
                    cmdHandler.UpdateInProgress += (s, e) => progress = e.Event.Progress;
                    // TrySetResult ignores any completion events after the first.
                    cmdHandler.UpdateCompleted += (s, e) => done.TrySetResult(e.Event);
                    // The handlers and listening are set up before StartUpdate, so events raised
                    // during the update have a receiver.
                    cmdHandler.ListenToUpdateEvents();
                    await cmdHandler.StartUpdate();
                    // WhenAny returns whichever task finishes first, so the test fails after ten
                    // seconds instead of hanging.
                    Assert.Equal(await Task.WhenAny(done.Task, Task.Delay(10000)), done.Task);
                }
                Assert.Equal(UpdateResult.UpdresSuccess, (await done.Task).Result);
                Assert.Equal(100u, progress);

                // The device is found in application mode again and rebooted to recovery. Its
                // versions must then equal those written, with build 202501011200 read as
                // 2025-01-01 12:00.
                var after = await ReadVersions(await RebootToRecovery());
                Assert.Equal(new Version(2, 0, 0), after.AppVersion);
                Assert.Equal(new Version(1, 5, 0), after.TUVersion);
                Assert.Equal(new Version(1, 1, 0), after.UpdaterVersion);
                Assert.Equal(new DateTime(2025, 1, 1, 12, 0, 0), after.OSBuildDate);
            }
        }
    }
}
