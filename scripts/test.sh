#!/usr/bin/env bash
# Builds the program and its tests, starts the private MariaDB when none answers, runs the tests under Xvfb.
set -e
top="$(cd "$(dirname "$0")/.." && pwd)"
"$top/scripts/start-db.sh"
dotnet build "$top/tests/TrackManage.Tests/TrackManage.Tests.csproj" -nologo -v q
pkgs="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')"
cd "$top/tests/TrackManage.Tests/bin/Debug/net48"
xvfb-run -a mono "$pkgs/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" TrackManage.Tests.dll "$@"
