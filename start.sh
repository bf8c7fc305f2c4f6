#!/usr/bin/env bash
# Builds the site, creates src/App_Data/OfficialWap.db from schema.sql when it is absent, and serves the site
# on 127.0.0.1:$PORT (8080 by default) through fastcgi-mono-server4 behind nginx until stopped.
set -e
root=$(cd "$(dirname "$0")" && pwd)
port=${PORT:-8080}
fcgi_port=$((port + 1))
dotnet build "$root/src/OfficialWap.Web.csproj" -nologo -v q
db="$root/src/App_Data/OfficialWap.db"
[ -f "$db" ] || sqlite3 "$db" < "$root/src/App_Data/schema.sql"
run=$(mktemp -d)
sed -e "s#@PORT@#$port#; s#@FCGI_PORT@#$fcgi_port#; s#@SITE@#$root/src#; s#@RUN@#$run#" "$root/nginx.conf" > "$run/nginx.conf"
fastcgi-mono-server4 /applications=/:"$root/src/" /socket=tcp:127.0.0.1:$fcgi_port &
trap 'kill $! 2>/dev/null; rm -rf "$run"' EXIT
nginx -e "$run/error.log" -c "$run/nginx.conf"
