#!/bin/sh
# Builds the stand-in libraries and copies them, under the file names Mono looks for, into each
# folder given (the folders of ObdaNor.exe and of the tests).
# libsp3module.so is the camera module that the kernel32, hid and setupapi stand-ins share.
# DllImport("kernel32.dll") reaches libkernel32.so through the dllmap in ObdaNor.exe.config
# (src/App.config), since /etc/mono/config maps that name elsewhere; hid, setupapi and user32 link
# libkernel32.so as their Windows namesakes import kernel32.dll.
set -e
here=$(cd "$(dirname "$0")" && pwd)
out="$here/build"
mkdir -p "$out"
# nodelete: the module's touch thread runs until the process ends, so the library must stay
# mapped when Mono unloads the libraries at exit.
gcc -shared -fPIC -O2 -Wall -Wl,-z,nodelete -o "$out/libsp3module.so" "$here/module.c" -lX11 -lpthread -lm
gcc -shared -fPIC -O2 -Wall -o "$out/libkernel32.so" "$here/kernel32.c" \
    -L"$out" -lsp3module -Wl,-rpath,'$ORIGIN'
for lib in hid setupapi; do
    gcc -shared -fPIC -O2 -Wall -o "$out/$lib.so" "$here/$lib.c" \
        -L"$out" -lsp3module -Wl,--no-as-needed -lkernel32 -Wl,-rpath,'$ORIGIN'
done
gcc -shared -fPIC -O2 -Wall -o "$out/user32.so" "$here/user32.c" -lX11 \
    -L"$out" -Wl,--no-as-needed -lkernel32 -Wl,-rpath,'$ORIGIN'
# A copy running from a folder has its libraries mapped: each is replaced by a rename, never
# written into, and left as it is when unchanged.
install() {
    cmp -s "$out/$1" "$2" || { cp "$out/$1" "$2.new" && mv -f "$2.new" "$2"; }
}
for dir in "$@"; do
    mkdir -p "$dir"
    install libsp3module.so "$dir/libsp3module.so"
    install libkernel32.so "$dir/libkernel32.so"
    install user32.so "$dir/libuser32.dll.so"
    install user32.so "$dir/libUser32.dll.so"
    install hid.so "$dir/libhid.dll.so"
    install setupapi.so "$dir/libsetupapi.dll.so"
done
