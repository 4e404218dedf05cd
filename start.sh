#!/usr/bin/env bash
# Starts the app: the stand-in network and server, then the app's launcher activity on the stand-in
# device, which prints the screen and reads commands from standard input. Run as root.
# Arguments go to the device: --device DIR (its folder, default .run/device), --wipe.
set -euo pipefail
cd "$(dirname "$0")"
bash stubs/network/setup.sh >/dev/null
bash stubs/network/start-server.sh >/dev/null
trap 'bash stubs/network/start-server.sh stop' EXIT
dotnet run --project stubs/Device -v q -- "$@"
