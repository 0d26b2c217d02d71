#!/usr/bin/env bash
# Runs a command against the stand-in dealing server: sets it up, starts it, points the command's
# http_proxy at it, and stops it afterwards. Usage: run.sh COMMAND [ARGUMENTS...]
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
bash "$here/setup.sh"
export DEALING_SERVER_PORT=${DEALING_SERVER_PORT:-8642}
export DEALING_SERVER_CERTIFICATE="$here/certs/server.pfx"
mono "$here/bin/Release/net48/DealingServer.exe" 2>>"${DEALING_SERVER_LOG:-/dev/null}" &
server=$!
trap 'kill $server 2>/dev/null || true' EXIT
for _ in $(seq 50); do
  (exec 3<>"/dev/tcp/127.0.0.1/$DEALING_SERVER_PORT") 2>/dev/null && break
  sleep 0.2
done
http_proxy="http://127.0.0.1:$DEALING_SERVER_PORT" "$@"
