#!/usr/bin/env bash
# Builds the program and runs its tests against a freshly started SQL Server stand-in.
set -e
cd "$(dirname "$0")"
bash stubs/SqlServer/serve.sh 14330 fresh
MONO_IOMAP=all xvfb-run -a dotnet test tests
