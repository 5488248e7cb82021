#!/usr/bin/env bash
# Starts (start), stops (stop) or tests (test) the site: nginx on 127.0.0.1:$PORT (8080) in front
# of fastcgi-mono-server4 on 127.0.0.1:$FCGI_PORT (9000).
set -u
root=$(cd "$(dirname "$0")/.." && pwd)
run=$root/.run
export PORT=${PORT:-8080} FCGI_PORT=${FCGI_PORT:-9000}
stop() {
  [ -f "$run/nginx.pid" ] && nginx -p "$run/" -c "$run/nginx.conf" -e error.log -s stop
  if [ -f "$run/mono.pid" ] && kill "$(cat "$run/mono.pid")" 2>/dev/null; then
    while kill -0 "$(cat "$run/mono.pid")" 2>/dev/null; do sleep 0.2; done
  fi
  rm -f "$run/mono.pid"
}
start() {
  stop; mkdir -p "$run"
  sed -e "s|@PORT@|$PORT|; s|@FCGI@|$FCGI_PORT|; s|@ROOT@|$root|g" "$root/host/nginx.conf" > "$run/nginx.conf"
  (cd "$root" && exec fastcgi-mono-server4 --applications=/:. --socket=tcp:127.0.0.1:$FCGI_PORT \
    --logfile="$run/mono.log" --loglevels=Standard >>"$run/mono.log" 2>&1) &
  echo $! > "$run/mono.pid"
  nginx -p "$run/" -c "$run/nginx.conf" -e error.log -g "user $(id -un);" || return 1
  for _ in $(seq 120); do
    curl -sf -o /dev/null "http://127.0.0.1:$PORT/Default.aspx" && { echo "site on http://127.0.0.1:$PORT/"; return 0; }
    sleep 1
  done
  echo "site did not start: see $run/mono.log" >&2; return 1
}
case "${1:-start}" in
  start) start ;;
  stop) stop ;;
  test) start || { stop; exit 1; }; SITE_URL=http://127.0.0.1:$PORT/ dotnet test "$root/tests"; rc=$?; stop; exit $rc ;;
esac
