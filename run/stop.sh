#!/usr/bin/env bash
# Stops what run/start.sh started (nginx and fastcgi-mono-server4), by process id.
top=$(cd "$(dirname "$0")/.." && pwd)
state=$top/run/state
for f in nginx fastcgi; do
  if [ -f "$state/$f.pid" ]; then
    kill "$(cat "$state/$f.pid")" 2>/dev/null
    rm -f "$state/$f.pid"
  fi
done
