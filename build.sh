#!/usr/bin/env bash
# Builds every project of the solution (and, as they come, the native stand-ins under stubs/).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build TellaRel.slnx -nologo -v quiet "$@"
