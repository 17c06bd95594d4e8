#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests (under Xvfb, since the reports touch WinForms).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/DorreNex.csproj -c Release
dotnet build tests/Tests.csproj -c Release
runner="$(dotnet msbuild tests/Tests.csproj -getProperty:PkgXunit_runner_console)/tools/net48/xunit.console.exe"
cd tests/bin/Release/net48
# -noshadow: a shadow copy would leave SQLite.Interop.dll behind.
xvfb-run -a mono "$runner" Tests.dll -noshadow
