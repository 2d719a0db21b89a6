#!/usr/bin/env bash
# The start: builds the host and the game server stand-in, starts the stand-in on 127.0.0.1:8080
# in the background (its request lines go to standard error), runs the host with http_proxy
# pointing at it, and stops the stand-in when the host ends. Arguments go to the host.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build host/Host.csproj -nologo -v q >&2
dotnet build stubs/GameServer/GameServer.csproj -nologo -v q >&2
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll http://127.0.0.1:8080 >&2 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for _ in $(seq 100); do (echo > /dev/tcp/127.0.0.1/8080) 2>/dev/null && break; sleep 0.1; done
http_proxy=http://127.0.0.1:8080 dotnet host/bin/Debug/net10.0/Host.dll "$@"
