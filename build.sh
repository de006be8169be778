#!/usr/bin/env bash
# Builds every project of the solution (and, as they come, the native stand-ins under stubs/).
set -euo pipefail
cd "$(dirname "$0")"
# The scale's library stand-in (stubs/pos_ad_dll), copied beside CalculateWeightScale.dll by its project.
mkdir -p stubs/pos_ad_dll/bin
gcc -shared -fPIC -O2 -o stubs/pos_ad_dll/bin/libpos_ad_dll.so stubs/pos_ad_dll/pos_ad_dll.c -lm
dotnet build TellaRel.slnx -nologo -v quiet "$@"
