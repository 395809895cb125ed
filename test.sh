#!/usr/bin/env bash
# The test command: builds every part, starts the SQL Server stand-in on a fresh data folder,
# runs all tests (the net48 ones under Mono and Xvfb) and stops the stand-in.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build LanraTix.slnx

data=$(mktemp -d)
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --data "$data" > "$data/sqlserver.log" 2>&1 &
standin=$!
trap 'kill $standin 2>/dev/null; rm -rf "$data"' EXIT
for _ in $(seq 50); do
    (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break
    sleep 0.2
done

xvfb-run -a dotnet test LanraTix.slnx --no-build
