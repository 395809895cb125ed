#!/usr/bin/env bash
# The test command: builds every part, starts the SQL Server stand-in (with the schema in a
# fresh data folder) and the back end, runs all tests (the net48 ones under Mono and Xvfb) and
# stops both.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build LanraTix.slnx

data=$(mktemp -d)
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --data "$data" \
    --run GalraliaScriptTool=Persistence/Schema/GalraliaScriptTool.sql > "$data/sqlserver.log" 2>&1 &
standin=$!
(cd WebApi && exec dotnet bin/Debug/net10.0/WebApi.dll > "$data/webapi.log" 2>&1) &
webapi=$!
trap 'kill $standin $webapi 2>/dev/null; rm -rf "$data"' EXIT
for port in 1433 5000; do
    for _ in $(seq 100); do
        (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break
        sleep 0.2
    done
done

xvfb-run -a dotnet test LanraTix.slnx --no-build -m:1
