#!/usr/bin/env bash
# Installs what is missing (Mono, Xvfb), builds the solution and runs all tests under Mono.
# Prints a last line "N passed, N failed" and exits non-zero on any failure.
set -euo pipefail
cd "$(dirname "$0")"
missing=()
for package in mono-devel libmono-system-windows-forms4.0-cil ca-certificates-mono xvfb xauth; do
  dpkg -s "$package" >/dev/null 2>&1 || missing+=("$package")
done
if [ ${#missing[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
fi
dotnet build LORROTEC.L2.FrontEnd.slnx -c Release -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
set +e
xvfb-run -a mono "$runner" tests/bin/Release/net48/LORROTEC.L2.FrontEnd.Tests.dll -noappdomain | tee /tmp/xunit-$$.log
status=${PIPESTATUS[0]}
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/xunit-$$.log | tail -1)
rm -f /tmp/xunit-$$.log
read -r total errors failed skipped <<<"$(echo "$summary" | tr -dc '0-9 ' | tr -s ' ')"
echo "$((total - errors - failed - skipped)) passed, $((failed + errors)) failed, ${skipped:-0} skipped"
exit "$status"
