#!/usr/bin/env bash
# Stops what run/start.sh started (nginx, fastcgi-mono-server4 and the services host), by process id (ECOS_PORT as for the start).
top=$(cd "$(dirname "$0")/.." && pwd)
state=$top/run/state/${ECOS_PORT:-8080}
for f in nginx fastcgi ecoservices; do
  if [ -f "$state/$f.pid" ]; then
    kill "$(cat "$state/$f.pid")" 2>/dev/null
    rm -f "$state/$f.pid"
  fi
done
