#!/usr/bin/env bash
# Stand-in for a USB serial adapter on the PC. A pty pair (socat) joins the program's port to the
# modem stand-in's: the program sees its end as /dev/ttyUSB0, in a private mount namespace whose
# /sys/class/tty lists it, so the port can be picked in the window. The modem-line shim is preloaded
# (a pty has no DTR or RTS) and the meter library stand-in is on the library path.
# The modem stand-in takes the other end, /tmp/gsmconf/modem, e.g.
#   dotnet run --project stubs/ModemStub -- serial /tmp/gsmconf/modem
# Needs root (unshare, mount) and socat.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
dir=/tmp/gsmconf
make -C "$top/stubs" -s
dotnet build "$top/GsmConfigurator" -v q -nologo

mkdir -p "$dir"
rm -f "$dir/ttyUSB0" "$dir/modem"
socat pty,raw,echo=0,link="$dir/ttyUSB0" pty,raw,echo=0,link="$dir/modem" &
trap 'kill $!' EXIT
while [ ! -e "$dir/ttyUSB0" ] || [ ! -e "$dir/modem" ]; do sleep 0.1; done
echo "modem end of the serial line: $dir/modem"

unshare -m bash -s "$top" "$dir" <<'NAMESPACE'
set -e
top=$1
dir=$2
mount --make-rprivate /
mount -t tmpfs tmpfs /sys/class/tty
mkdir -p /sys/class/tty/ttyUSB0/device/tty
# /dev gets a writable layer for the ttyUSB0 link; its own mounts are bound back on top.
work=$(mktemp -d)
mkdir "$work/dev" "$work/layer"
mount --rbind /dev "$work/dev"
mount -t tmpfs tmpfs "$work/layer"
mkdir "$work/layer/upper" "$work/layer/work"
mount -t overlay overlay -o "lowerdir=$work/dev,upperdir=$work/layer/upper,workdir=$work/layer/work" /dev
mount --rbind "$work/dev/pts" /dev/pts
mount --rbind "$work/dev/shm" /dev/shm
ln -s "$dir/ttyUSB0" /dev/ttyUSB0
cd "$top"
LD_PRELOAD="$top/stubs/bin/libptyshim.so" LD_LIBRARY_PATH="$top/stubs/bin" \
    dotnet GsmConfigurator/bin/Debug/net10.0/GsmConfigurator.dll
NAMESPACE
