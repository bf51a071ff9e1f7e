#!/usr/bin/env bash
# Starts the SQL Server stand-in on 127.0.0.1:$1 (default 14330) with db/schema.sql and
# db/sample.sql, unless one already answers there; "fresh" as $2 restarts it with new data.
set -e
cd "$(dirname "$0")/../.."
port=${1:-14330}
up() { (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; }
if [ "${2:-}" = fresh ] && up; then
  pkill -f "SqlServer.dll $port" || true
  while up; do sleep 0.5; done
fi
up && exit 0
dotnet build stubs/SqlServer -c Release -o stubs/SqlServer/bin/out -v q -nologo >/dev/null
nohup dotnet stubs/SqlServer/bin/out/SqlServer.dll "$port" db/schema.sql db/sample.sql > /tmp/sqlserver-$port.log 2>&1 &
for i in $(seq 120); do up && exit 0; sleep 1; done
echo "the SQL Server stand-in did not start; see /tmp/sqlserver-$port.log" >&2
exit 1
