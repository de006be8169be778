#!/usr/bin/env bash
# Builds every project of the solution (and, as they come, the native stand-ins under stubs/).
set -euo pipefail
cd "$(dirname "$0")"
# The scale's library stand-in (stubs/pos_ad_dll), copied beside CalculateWeightScale.dll by its project.
mkdir -p stubs/pos_ad_dll/bin
gcc -shared -fPIC -O2 -o stubs/pos_ad_dll/bin/libpos_ad_dll.so stubs/pos_ad_dll/pos_ad_dll.c -lm
# The native device stand-ins, stubs/<name>/<name>.c, become stubs/bin/lib<name>.so; 001 copies them beside TalriFen.dll.
mkdir -p stubs/bin
for lib in POSDLL ScalesSDK; do gcc -shared -fPIC -O2 -o "stubs/bin/lib$lib.so" "stubs/$lib/$lib.c"; done
# The printer port behind kernel32 CreateFile/WriteFile/CloseHandle (stubs/kernel32port), copied beside TellaRel.exe.
mkdir -p stubs/kernel32port/bin
gcc -shared -fPIC -O2 -o stubs/kernel32port/bin/libkernel32port.so stubs/kernel32port/kernel32port.c
dotnet build TellaRel.slnx -nologo -v quiet "$@"
