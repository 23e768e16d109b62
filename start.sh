#!/usr/bin/env bash
# Starts ftSysRdrAssist (the wizard; with switches, the console mode) on the stand-ins of stubs/:
# the split publisher serves the disk descriptions while it runs, and the WMI stand-in reads
# stubs/wmi-sample.xml unless SOLVIRO_WMI_DATA names another file. Build first (README.md).
here=$(cd "$(dirname "$0")" && pwd)
export SOLVIRO_WMI_DATA=${SOLVIRO_WMI_DATA:-$here/stubs/wmi-sample.xml}
export SOLVIRO_SPLIT_DATA=${SOLVIRO_SPLIT_DATA:-$here/stubs/split-sample.xml}
mono "$here/stubs/SplitPublisher/bin/Debug/net48/SplitPublisher.exe" >/dev/null &
publisher=$!
trap 'kill $publisher 2>/dev/null' EXIT
for i in $(seq 50); do
  (echo >/dev/tcp/127.0.0.1/8086) 2>/dev/null && break
  sleep 0.2
done
mono "$here/src/bin/Debug/net48/ftSysRdrAssist.exe" "$@"
