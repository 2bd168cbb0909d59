#!/bin/bash
# Builds the site and serves it on http://127.0.0.1:8080/ until stopped.
set -e
cd "$(dirname "$0")"
dotnet build src
[ -f src/App_Data/projects.db ] || sqlite3 src/App_Data/projects.db < src/App_Data/projects.sql
fastcgi-mono-server4 /applications=/:src/ /socket=tcp:127.0.0.1:9000 & fastcgi=$!
nginx -p . -c nginx.conf & web=$!
trap 'kill $fastcgi $web' EXIT
trap exit INT TERM
wait
