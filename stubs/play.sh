#!/usr/bin/env bash
# Starts the server stand-in and the game (stubs/Player) together, each on a fresh data folder.
# Commands come from the file given (e.g. stubs/Player/example.txt), else from stdin.
set -e
cd "$(dirname "$0")/.."
dotnet build stubs/Server -nologo -v q >/dev/null
dotnet build stubs/Player -nologo -v q >/dev/null
server=$(mktemp -d)
cp stubs/Server/data/config.txt stubs/Server/data/popup.txt stubs/Server/data/codes.txt "$server"
port=${KENO_PORT:-5555}
dotnet stubs/Server/bin/Debug/net10.0/Server.dll --data "$server" --port "$port" >/dev/null &
trap 'kill $!' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
KENO_DATA=${KENO_DATA:-$(mktemp -d)} KENO_SERVER=http://127.0.0.1:$port dotnet stubs/Player/bin/Debug/net10.0/Player.dll "$@"
echo "server log: $server/log.txt"
