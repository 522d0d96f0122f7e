#!/bin/bash
# Serves src/ on http://127.0.0.1:PORT/ (default 8080) through fastcgi-mono-server4 on
# 127.0.0.1:FASTCGI_PORT (default 9000) and nginx. Ctrl-C stops both.
# Usage: bash start.sh [PORT [FASTCGI_PORT]]
cd "$(dirname "$0")"
port=${1:-8080}
fastcgi=${2:-9000}
run=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:"$fastcgi" &
sed -e "s/@PORT@/$port/" -e "s/@FASTCGI@/$fastcgi/" nginx.conf > "$run/nginx.conf"
nginx -p "$run" -c "$run/nginx.conf" -e "$run/error.log"
