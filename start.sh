#!/usr/bin/env bash
# Starts the RT3 device stand-in (stubs/RT3Device) and the program together, under Mono; the device
# stand-in stops when the window closes. The arguments go to the device stand-in and set what it has
# installed, e.g.:
#   ./start.sh --sn 42 --app 1.0.0 --tu 1.0.0 --updater 1.0.0 --build 202401011200 [--recovery] [--fail-install]
# Firmware files (fwsystem, fwupdater, diskimg.gz, each with its .md5) go into ./firmware (the FwPath
# setting, relative to this folder) or next to RT3Updater.exe. The device's USB drive is the folder in
# RT3_DRIVE (default: rt3-drive in the temp folder). Needs a display: under Xvfb, set DISPLAY.
set -euo pipefail
cd "$(dirname "$0")"
out=bin/Debug/net48
[ -f "src/RT3Updater/$out/RT3Updater.exe" ] && [ -f "stubs/RT3Device/$out/RT3Device.exe" ] || dotnet build RT3Updater.sln
drive="${RT3_DRIVE:-${TMPDIR:-/tmp}/rt3-drive}"

# The device stand-in runs until its input ends: a pipe that stays open while the window is open.
fifo=$(mktemp -u)
mkfifo "$fifo"
mono "stubs/RT3Device/$out/RT3Device.exe" "$drive" "$@" < "$fifo" &
exec 3> "$fifo"
rm "$fifo"
mono "src/RT3Updater/$out/RT3Updater.exe" || true
exec 3>&-
wait
