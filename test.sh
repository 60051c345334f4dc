#!/usr/bin/env bash
# Installs what is missing, builds, prepares the database and the stand-ins, runs all tests.
set -u
cd "$(dirname "$0")"
source ./prepare.sh
dotnet build ValviVex.sln -c Release -nologo -v q || exit 1
xvfb-run -a dotnet test tests/ValviVex.Tests/ValviVex.Tests.csproj -c Release --no-build -nologo \
    --logger "console;verbosity=normal"
