#!/bin/sh
# Serves SampleWebService.svc at http://127.0.0.1:8080/ after `dotnet build`; Ctrl+C stops both servers.
cd "$(dirname "$0")"
nginx -p "$PWD/" -c nginx.conf &
exec fastcgi-mono-server4 /socket=tcp:127.0.0.1:9000 /applications=/:"$PWD"/
