#!/bin/sh
# Starts ObdaNor under Mono: on $DISPLAY if there is one, else on its own Xvfb screen (with
# openbox and a tray for the icon, top right). Arguments are passed on to the program.
set -e
cd "$(dirname "$0")"
. ./scripts/setup.sh
exe=src/bin/Debug/net48/ObdaNor.exe
[ -f "$exe" ] || dotnet build -nologo -v q src/ObdaNor.csproj
stubs/build.sh src/bin/Debug/net48
echo "The stand-in camera module's folder: ${SP3_DEVICE:-$(pwd)/src/bin/Debug/net48/device}"
if [ -z "$DISPLAY" ]; then
    export DISPLAY=:${SP3_SCREEN:-77}
    Xvfb "$DISPLAY" -screen 0 "${SP3_SIZE:-1280x800}x24" >/dev/null 2>&1 &
    xvfb=$!
    trap 'kill $xvfb 2>/dev/null' EXIT
    sleep 1
    openbox >/dev/null 2>&1 &
    trayer --edge top --align right --widthtype request --height 24 >/dev/null 2>&1 &
    echo "Running on Xvfb $DISPLAY (${SP3_SIZE:-1280x800})"
fi
cd src/bin/Debug/net48
# Windows' own chime, which the hotkey strip plays: an empty stand-in (Mono finds it under the
# working folder and skips an empty file; a missing one ends the program).
mkdir -p 'c:/Windows/Media' && touch 'c:/Windows/Media/chimes.wav'
mono ObdaNor.exe "$@" || true
# The program restarts itself (Application.Restart) after some settings: wait for that copy too.
while pgrep -f "ObdaNor\.exe" >/dev/null; do sleep 1; done
