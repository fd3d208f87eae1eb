#!/usr/bin/env bash
# Starts the site as ARCHITECTURE.md lays out: the SQL Server stand-in (stubs/SqlServer) on 127.0.0.1:1433,
# the web root copied with bin/ to a run folder and served by fastcgi-mono-server4 behind nginx at
# http://127.0.0.1:8080/, and the maker's services' stand-in (stubs/VendorService) at 127.0.0.1:80 for
# service.example and service.vendor.example (mapped to 127.0.0.1 in /etc/hosts).
#   RUN_DIR   run folder (default ./run); --fresh lays the web root anew (a new, uninstalled site)
#   SQL_USER / SQL_PASSWORD   the login the stand-in accepts (default sa / EvneTro#2026)
#   SITE_PORT (8080), SQL_PORT (1433), FCGI_PORT (9000; the vendor stand-in's is FCGI_PORT+1),
#   VENDOR_PORT (80; set it empty to leave the vendor stand-in out)
# ./start.sh stop   stops what it started.
set -euo pipefail
top=$(cd "$(dirname "$0")" && pwd)
RUN_DIR=$(mkdir -p "${RUN_DIR:-$top/run}" && cd "${RUN_DIR:-$top/run}" && pwd)
SQL_USER=${SQL_USER:-sa}; SQL_PASSWORD=${SQL_PASSWORD:-EvneTro#2026}
SITE_PORT=${SITE_PORT:-8080}; SQL_PORT=${SQL_PORT:-1433}; FCGI_PORT=${FCGI_PORT:-9000}; VENDOR_PORT=${VENDOR_PORT-80}
export MONO_IOMAP=all MONO_MANAGED_WATCHER=1

stop() {
  for f in "$RUN_DIR"/*.pid; do [ -f "$f" ] && kill "$(cat "$f")" 2>/dev/null || true; rm -f "$f"; done
  [ -f "$RUN_DIR/nginx.conf" ] && nginx -c "$RUN_DIR/nginx.conf" -p "$RUN_DIR" -s stop 2>/dev/null || true
}
if [ "${1:-}" = stop ]; then stop; exit 0; fi
stop

dotnet build "$top/EvneTro.sln" -nologo -v q
dotnet build "$top/stubs/SqlServer" -nologo -v q -o "$RUN_DIR/sqlserver"

site="$RUN_DIR/site"
if [ "${1:-}" = --fresh ] || [ ! -d "$site" ]; then
  rm -rf "$site" "$RUN_DIR/db"
  cp -r "$top/EvneTro.Web/src" "$site"
else
  cp -r "$top/EvneTro.Web/src/bin/." "$site/bin/"
fi
mkdir -p "$RUN_DIR/db" "$RUN_DIR/logs" "$RUN_DIR/tmp"
vendor="$RUN_DIR/vendor"
rm -rf "$vendor"; cp -r "$top/stubs/VendorService" "$vendor" 2>/dev/null || mkdir -p "$vendor"

grep -q "service.example" /etc/hosts 2>/dev/null || echo "127.0.0.1 service.example service.vendor.example" >> /etc/hosts

"$RUN_DIR/sqlserver/SqlServer" --port "$SQL_PORT" --data "$RUN_DIR/db" --user "$SQL_USER" --password "$SQL_PASSWORD" \
  > "$RUN_DIR/logs/sqlserver.log" 2>&1 & echo $! > "$RUN_DIR/sqlserver.pid"
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$FCGI_PORT > "$RUN_DIR/logs/site.log" 2>&1 & echo $! > "$RUN_DIR/site.pid"
[ -z "$VENDOR_PORT" ] || { fastcgi-mono-server4 /applications=/:"$vendor" /socket=tcp:127.0.0.1:$((FCGI_PORT+1)) > "$RUN_DIR/logs/vendor.log" 2>&1 & echo $! > "$RUN_DIR/vendor.pid"; }

loc='include /etc/nginx/fastcgi_params; fastcgi_param PATH_INFO ""; fastcgi_param SCRIPT_FILENAME $document_root$fastcgi_script_name;'
vendor_server=""
[ -z "$VENDOR_PORT" ] || vendor_server="server { listen 127.0.0.1:$VENDOR_PORT; server_name service.example service.vendor.example; root $vendor; location / { $loc fastcgi_pass 127.0.0.1:$((FCGI_PORT+1)); } }"
cat > "$RUN_DIR/nginx.conf" <<CONF
daemon on;
pid $RUN_DIR/nginx.pid;
error_log $RUN_DIR/logs/nginx-error.log;
events { worker_connections 256; }
http {
  access_log off;
  client_max_body_size 50m;
  client_body_temp_path $RUN_DIR/tmp;
  fastcgi_temp_path $RUN_DIR/tmp;
  proxy_temp_path $RUN_DIR/tmp;
  uwsgi_temp_path $RUN_DIR/tmp;
  scgi_temp_path $RUN_DIR/tmp;
  fastcgi_read_timeout 300;
  server {
    listen 127.0.0.1:$SITE_PORT;
    root $site;
    location / { $loc fastcgi_pass 127.0.0.1:$FCGI_PORT; }
  }
$vendor_server
}
CONF
nginx -c "$RUN_DIR/nginx.conf" -p "$RUN_DIR"
for i in $(seq 1 60); do grep -q listening "$RUN_DIR/logs/sqlserver.log" && break; sleep 0.5; done
for i in $(seq 1 60); do curl -s -o /dev/null "http://127.0.0.1:$SITE_PORT/Install/Default.aspx" && break; sleep 1; done
echo "site: http://127.0.0.1:$SITE_PORT/  (install: /Install/Default.aspx; SQL stand-in 127.0.0.1:$SQL_PORT, $SQL_USER / $SQL_PASSWORD)"
