#!/usr/bin/env bash
# Starts the game server stand-in on 127.0.0.1 and the Player, whose requests reach it through
# http_proxy; stops the server when the Player ends. With "editor" for the port, the Player starts
# the level editor's scene instead, with no server. The Player reads its input from stdin.
#   usage: bash stubs/Player/start.sh [frames] [port]     (the game; port 18080 by default)
#          bash stubs/Player/start.sh [frames] editor     (the level editor)
set -u
cd "$(dirname "$0")/../.."
frames=${1:-300}; port=${2:-18080}
dotnet build stubs/Player -v q -nologo </dev/null >/dev/null || exit 1
if [ "$port" = editor ]; then
  exec dotnet stubs/Player/bin/Debug/net10.0/Player.dll "$frames" editor
fi
dotnet build stubs/GameServer -v q -nologo </dev/null >/dev/null || exit 1
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$port" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
sleep 1
http_proxy=http://127.0.0.1:$port dotnet stubs/Player/bin/Debug/net10.0/Player.dll "$frames"
