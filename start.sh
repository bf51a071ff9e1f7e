#!/usr/bin/env bash
# Starts the SQL Server stand-in when it is not running, then the program under Mono.
set -e
cd "$(dirname "$0")"
bash stubs/SqlServer/serve.sh 14330
dotnet build src/Operations.csproj -c Release -o bin -v q -nologo >/dev/null
MONO_IOMAP=all exec mono bin/Operations.exe
