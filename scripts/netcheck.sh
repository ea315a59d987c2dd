#!/usr/bin/env bash
# Serves the NetCheck admin page (003) on 127.0.0.1 through the web server's stand-in
# (stubs/WebHost; Debian's xsp4 does not start on Mono 6.8), after starting the database and the
# SQL Server stand-in. The port is the first argument (8080 if none). Ctrl+C stops it.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/services.sh
# the build puts the page class and the data layer into NetCheck/bin, the site's bin/
dotnet build NetCheck/NetCheck.csproj -v q -nologo >/dev/null
dotnet build stubs/WebHost/WebHost.csproj -v q -nologo >/dev/null
exec mono stubs/WebHost/bin/Debug/net48/WebHost.exe NetCheck "${1:-8080}"
