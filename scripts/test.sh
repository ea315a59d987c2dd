#!/usr/bin/env bash
# Builds everything and runs every test, after starting what the tests need.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/services.sh --reset
export MONO_IOMAP=all
dotnet test Backend.sln
