#!/usr/bin/env bash
# Builds everything, points the stand-in host names at this machine with a trusted test CA, starts
# the server stand-in, and runs all tests on the stand-in device. Run as root.
set -euo pipefail
cd "$(dirname "$0")"
bash stubs/network/setup.sh
dotnet build HandelsRegister.sln -nologo -v q
bash stubs/network/start-server.sh
trap 'bash stubs/network/start-server.sh stop' EXIT
mkdir -p .run
set +e
dotnet test tests/HandelsRegister.Tests --no-build -nologo 2>&1 | tee .run/test.log
status=${PIPESTATUS[0]}
set -e
summary=$(grep -E "^(Passed|Failed)!" .run/test.log | tail -n 1 || true)
passed=$(sed -nE 's/.*Passed: *([0-9]+).*/\1/p' <<<"$summary")
failed=$(sed -nE 's/.*Failed: *([0-9]+).*/\1/p' <<<"$summary")
echo "${passed:-0} passed, ${failed:-0} failed"
exit "$status"
