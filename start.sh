#!/usr/bin/env bash
# Prepares the database and the stand-ins, builds, then runs the example host with the given
# arguments, e.g. ./start.sh Versions getDBVersion
set -u
cd "$(dirname "$0")"
source ./prepare.sh
dotnet build host/Host.csproj -c Release -nologo -v q >/dev/null || exit 1
run=(mono "$ROOT/host/bin/Release/net48/Host.exe" "$@")
cd "$WORK"
if [ -z "${DISPLAY:-}" ]; then run=(xvfb-run -a "${run[@]}"); fi
"${run[@]}"
