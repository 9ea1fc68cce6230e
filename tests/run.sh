#!/usr/bin/env bash
# Builds the four programs and runs the tests under Mono (call it under xvfb-run).
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build Suite.slnx -nologo -v:q
dotnet test tests/Tests.csproj -nologo -v:q
