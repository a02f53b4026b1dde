#!/bin/bash
# Builds the service, makes its database when it is missing, and serves it on
# http://127.0.0.1:8080/wsMain.asmx (fastcgi-mono-server4 behind nginx) until stopped.
set -e
cd "$(dirname "$0")"
dotnet build src
[ -f src/App_Data/TorvodexMarket.sdf ] || sqlite3 src/App_Data/TorvodexMarket.sdf < src/App_Data/TorvodexMarket.sql
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
trap 'kill $!' EXIT
nginx -p "$PWD" -c nginx.conf
