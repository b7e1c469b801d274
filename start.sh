#!/usr/bin/env bash
# Starts the server stand-in in the background, then the example on this terminal; the game's
# Debug.Log lines go to player.log. GAME_SERVER is the setting for the servers' address.
cd "$(dirname "$0")"
export GAME_SERVER=${GAME_SERVER:-http://127.0.0.1:8089/}
dotnet build -v q -nologo example >&2 && dotnet build -v q -nologo stubs/server >&2 || exit 1
dotnet run --no-build --project stubs/server >&2 &
trap 'kill $!' EXIT
address=${GAME_SERVER#http://}
address=${address%%/*}
until (echo > "/dev/tcp/${address%:*}/${address#*:}") 2>/dev/null; do sleep 0.2; done
dotnet run --no-build --project example 2>player.log
