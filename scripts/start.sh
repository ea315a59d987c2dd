#!/usr/bin/env bash
# Starts the transfer service (008) through the service control manager's stand-in
# (stubs/ServiceHost), after starting the database, the SQL Server stand-in and the FTP server.
# Ctrl+C stops it.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/services.sh
dotnet build SytavexService/SytavexService.csproj -v q -nologo >/dev/null
dotnet build stubs/ServiceHost/ServiceHost.csproj -v q -nologo >/dev/null
export MONO_IOMAP=all
exec mono stubs/ServiceHost/bin/Debug/net48/ServiceHost.exe SytavexService/bin/Debug/net48/SytavexService.exe
