#!/usr/bin/env bash
# Builds the library and runs every test: the C# tests (xunit under Mono, the host tests against
# the example site that example/host.sh serves on 127.0.0.1 for the run) and the client script's
# tests (Node's test runner with jsdom).
set -eu
top=$(cd "$(dirname "$0")/.." && pwd)
export PORT=${PORT:-8080}
export CALENDAR2_URL="http://127.0.0.1:$PORT"
trap 'bash "$top/example/host.sh" stop' EXIT
bash "$top/example/host.sh" start
dotnet test "$top/tests/DrameTec.Calendar2.Tests" -nologo
cd "$top/tests/js"
npm ci --no-audit --no-fund
npm test
