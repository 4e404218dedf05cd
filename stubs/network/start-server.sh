#!/usr/bin/env bash
# Stand-in for the register API's host: builds and starts the server stand-in in the background on
# https 127.0.0.1:443 and waits until it answers. Run setup.sh first.
# Usage: start-server.sh [CERT_DIR] (default: .run/certs in the repo); start-server.sh stop
# The log goes to .run/server.log (or $HR_SERVER_LOG).
set -euo pipefail
repo=$(cd "$(dirname "$0")/../.." && pwd)
run=$repo/.run
pidfile=$run/server.pid
log=${HR_SERVER_LOG:-$run/server.log}
mkdir -p "$run"

if [ -s "$pidfile" ] && kill -0 "$(cat "$pidfile")" 2>/dev/null; then
    kill "$(cat "$pidfile")"
    while kill -0 "$(cat "$pidfile")" 2>/dev/null; do sleep 0.2; done
fi
rm -f "$pidfile"
[ "${1:-}" = "stop" ] && exit 0

dotnet build "$repo/stubs/Server/Server.csproj" --artifacts-path "$run/server-build" -v q -nologo >"$run/server-build.log" 2>&1 ||
    { cat "$run/server-build.log"; exit 1; }
cd "$repo"
nohup dotnet "$run/server-build/bin/Server/debug/Server.dll" --HR_CERTS="${1:-$run/certs}" >"$log" 2>&1 &
echo $! > "$pidfile"

for _ in $(seq 1 60); do
    if curl -s -o /dev/null -X POST https://hrapp.example:443/API.asmx/Init; then
        echo "server stand-in running (pid $(cat "$pidfile")), log: $log"
        exit 0
    fi
    kill -0 "$(cat "$pidfile")" 2>/dev/null || break
    sleep 0.5
done
echo "server stand-in did not start:" >&2
cat "$log" >&2
exit 1
