#!/bin/sh
# Builds the stand-in libraries and copies them, under the file names Mono looks for, into each
# folder given (the folders of ObdaNor.exe and of the tests).
set -e
here=$(cd "$(dirname "$0")" && pwd)
out="$here/build"
mkdir -p "$out"
gcc -shared -fPIC -O2 -Wall -o "$out/kernel32.so" "$here/kernel32.c"
gcc -shared -fPIC -O2 -Wall -o "$out/user32.so" "$here/user32.c" -lX11
for dir in "$@"; do
    mkdir -p "$dir"
    cp "$out/kernel32.so" "$dir/libkernel32.so"
    cp "$out/user32.so" "$dir/libuser32.dll.so"
    cp "$out/user32.so" "$dir/libUser32.dll.so"
done
