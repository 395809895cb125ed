#!/usr/bin/env bash
# The test command: builds every part and runs all tests (net48 ones under Mono and Xvfb).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build LanraTix.slnx
xvfb-run -a dotnet test LanraTix.slnx --no-build
