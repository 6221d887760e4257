#!/usr/bin/env bash
# Starts the site: PostgreSQL, the database (db/create.sh), fastcgi-mono-server4 and nginx, all on
# 127.0.0.1, and the services host (build/bin/ECOServices.exe, when built: the desktop programs' servers, on the
# address and port of build/ECOServices.config), and prints the site's address. run/stop.sh stops what this
# started, by process id.
# ECOS_PORT (default 8080) is the site's port; ECOS_FCGI_PORT (default 9000) the FastCGI port;
# ECOS_KEEP_DB=1 keeps the database as it is instead of re-creating it.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
state=$top/run/state/${ECOS_PORT:-8080}
port=${ECOS_PORT:-8080}
fcgi=${ECOS_FCGI_PORT:-9000}
mkdir -p "$state"

# PostgreSQL (the machine's cluster) and the database
ver=$(ls /etc/postgresql | sort -n | tail -1)
pg_ctlcluster "$ver" main start 2>/dev/null || true
until pg_isready -q -h 127.0.0.1 -p 5432; do sleep 1; done
[ -n "$ECOS_KEEP_DB" ] || bash "$top/db/create.sh"

# the site under Mono's FastCGI server
mkdir -p "$top/web/upload/temp"
# the file store: the code reads <site root>/../../files, so the checkout's files/ (configs, attachments, archives) is linked there
[ -e "$top/../files" ] || ln -s "$top/files" "$top/../files"
mkdir -p "$state/tmp"
TMPDIR="$state/tmp" MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$top/web/" /socket=tcp:127.0.0.1:$fcgi \
  /logfile="$state/fastcgi.log" /loglevels=Standard /printlog=false > "$state/fastcgi.out" 2>&1 &
echo $! > "$state/fastcgi.pid"

# the services host beside the site
if [ -f "$top/build/bin/ECOServices.exe" ]; then
  MONO_IOMAP=all nohup mono "$top/build/bin/ECOServices.exe" > "$state/ecoservices.out" 2>&1 &
  echo $! > "$state/ecoservices.pid"
fi

# nginx in front of it; it serves the file store folder (files/ecofs, where the code reads it) read-only at the name that
# the site's setting ECOWeb.FSRootName gives it (web/App_Data/ECOS.config), the address of stored files the pages link
fsname=$(sed -n 's/.*key="ECOWeb.FSRootName" value="\([^"]*\)".*/\1/p' "$top/web/App_Data/ECOS.config")
cat > "$state/nginx.conf" <<CONF
daemon on;
pid $state/nginx.pid;
error_log $state/nginx-error.log;
events { worker_connections 256; }
http {
  access_log $state/nginx-access.log;
  client_max_body_size 100m;
  include /etc/nginx/mime.types;
  # Mono's FastCGI host now and then fails a request with a ThreadStateException of its own ("Unable to reset
  # abort because no abort was requested", after a page ended its response): a GET answered 500 is passed once more.
  upstream ecos { server 127.0.0.1:$fcgi max_fails=0; server 127.0.0.1:$fcgi max_fails=0; }
  server {
    listen 127.0.0.1:$port;
    charset utf-8;
    root $top/web;
    location ^~ /$fsname/ {
      alias $top/../files/ecofs/;
      limit_except GET { deny all; }
    }
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_read_timeout 300;
      fastcgi_pass ecos;
      fastcgi_next_upstream error http_500;
    }
  }
}
CONF
nginx -c "$state/nginx.conf"

# wait until ASP.NET answers (the first request compiles the site)
for i in $(seq 1 120); do
  code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$port/Login.aspx" || true)
  case "$code" in 000|502|503|504) ;; *) break ;; esac
  sleep 1
done
echo "http://127.0.0.1:$port/"
