#!/usr/bin/env bash
# Builds all parts and runs all tests (under Xvfb: some tests open windows).
set -e
cd "$(dirname "$0")"
dotnet build IGCReplay.slnx -nologo -v q
LD_PRELOAD="$PWD/tests/bin/Debug/libptyserial.so" MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono tests/bin/Debug/xunit.console.exe tests/bin/Debug/Tests.dll -parallel none -noshadow "$@"
