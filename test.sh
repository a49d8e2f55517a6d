#!/bin/sh
# Builds the stand-ins, the program and the tests, and runs the tests under Mono on Xvfb.
set -e
cd "$(dirname "$0")"
. ./scripts/setup.sh
dotnet build -nologo -v q tests/ObdaNor.Tests/ObdaNor.Tests.csproj
stubs/build.sh src/bin/Debug/net48 tests/ObdaNor.Tests/bin/Debug/net48
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
# The runner sits beside the tests, so the program's Application.StartupPath is the tests' folder.
cp "$packages/xunit.runner.console/2.9.3/tools/net48/"* tests/ObdaNor.Tests/bin/Debug/net48/
runner=tests/ObdaNor.Tests/bin/Debug/net48/xunit.console.exe
export SP3_DEVICE="${SP3_DEVICE:-$(mktemp -d)}"
xvfb-run -a -s "-screen 0 1280x800x24" mono "$runner" tests/ObdaNor.Tests/bin/Debug/net48/ObdaNor.Tests.dll -noshadow "$@"
