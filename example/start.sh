#!/usr/bin/env bash
# Starts the game: the web stand-in in the background, then the example host reading commands from
# standard input. The save files go to save/ in the current folder unless UNITY_DATA_PATH is set.
set -euo pipefail
here=$(cd "$(dirname "$0")/.." && pwd)
port=${WEB_PORT:-8765}
python3 "$here/stubs/web.py" "$port" "$here/stubs/web" >&2 &
web=$!
trap 'kill $web 2>/dev/null' EXIT
for _ in $(seq 50); do
  (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
  sleep 0.1
done
export UNITY_WEB_HOST="http://127.0.0.1:$port"
dotnet run --project "$here/example" -v q
