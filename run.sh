#!/usr/bin/env bash
# bash run.sh       builds the program and starts it with the SQL Server stand-in on customers_05.db in this folder
# bash run.sh test  builds everything and runs the tests under Xvfb with the stand-in on a new scratch database
set -euo pipefail
cd "$(dirname "$0")"
db=customers_05.db
[ "${1:-}" = test ] && db=$(mktemp -d)/customers_05.db
dotnet build stubs/SqlServer
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll "$db" & stub=$!
trap 'kill $stub' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; do sleep 0.2; done
if [ "${1:-}" = test ]; then
    xvfb-run -a dotnet test tests
else
    dotnet build src
    mono src/bin/Debug/net48/ADO_in_Code_to_Modify_DB.exe
fi
