#!/usr/bin/env bash
# Stand-in device on a serial port (test tool, not product code): builds the device stand-in
# (stubs/RangerDevice) and the pty shim (stubs/ptyshim), puts the device behind a pseudo-terminal
# linked as COM7 in the working directory, and with --program starts rucksack beside it, so
# the program's port list offers COM7.
#
#   stubs/start-device.sh [--dir DIR] [--port COM7] [--program] [VARIANT [device options]]
#
#   VARIANT         Standard (default), Modbus, HART, SDI12, Pressure or DIN
#   device options  --card A2|RS485|HART|SDI12|DIN|RTD   --password X   --firmware v0.1.24-15-g3f9a2c1
#                   --hwrev v1|v2   --key K   (see stubs/RangerDevice/Device.cs)
#   --dir DIR       working directory that gets the COM link and where the program runs (default: .)
#   --program       also build and start rucksack there; the device stops when it exits
#
# Without --program the device runs until Ctrl-C. Build output goes to $STUBS_BUILD
# (default /tmp/ranger-stubs-build), never into the source tree.
set -euo pipefail

root="$(cd "$(dirname "$0")/.." && pwd)"
build="${STUBS_BUILD:-/tmp/ranger-stubs-build}"
dir=.
port=COM7
program=0
device_args=()
while [ $# -gt 0 ]; do
    case "$1" in
        --dir) dir="$2"; shift 2 ;;
        --port) port="$2"; shift 2 ;;
        --program) program=1; shift ;;
        *) device_args+=("$1"); shift ;;
    esac
done

mkdir -p "$build" "$dir"
dir="$(cd "$dir" && pwd)"

echo "Building the device stand-in and the pty shim in $build"
dotnet build "$root/stubs/RangerDevice/RangerDevice.csproj" --artifacts-path "$build" -v q -nologo | grep -E " error " || true
device="$build/bin/RangerDevice/debug/RangerDevice.exe"
[ -f "$device" ] || { echo "device build failed" >&2; exit 1; }
gcc -shared -fPIC -O2 -o "$build/ptyshim.so" "$root/stubs/ptyshim/ptyshim.c" -ldl

if [ "$program" = 1 ]; then
    echo "Building rucksack"
    dotnet build "$root/rucksack/rucksack.csproj" --artifacts-path "$build" -v q -nologo | grep -E " error " || true
    exe="$(ls "$build"/bin/rucksack/debug*/rucksack.exe 2>/dev/null | head -n 1)"
    [ -n "$exe" ] || { echo "rucksack build failed" >&2; exit 1; }
fi

cd "$dir"
rm -f "$port"
# the device's arguments go to socat's EXEC as one command line
socat PTY,link="$port",rawer EXEC:"mono $device ${device_args[*]:-}" &
socat_pid=$!
trap 'kill $socat_pid 2>/dev/null || true; rm -f "$dir/$port"' EXIT
for _ in $(seq 50); do [ -e "$port" ] && break; sleep 0.1; done
[ -e "$port" ] || { echo "socat did not create $dir/$port" >&2; exit 1; }
echo "Device stand-in (${device_args[*]:-Standard}) on $dir/$port -> $(readlink "$port")"

if [ "$program" = 1 ]; then
    export LD_PRELOAD="$build/ptyshim.so" MONO_IOMAP=all
    if [ -n "${DISPLAY:-}" ]; then
        mono "$exe"
    else
        xvfb-run -a mono "$exe"
    fi
else
    echo "Open it with LD_PRELOAD=$build/ptyshim.so in this directory; Ctrl-C stops the device."
    wait $socat_pid
fi
