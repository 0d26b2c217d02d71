#!/usr/bin/env bash
# Builds (build.sh) and runs all tests under Mono and Xvfb, with the stand-in dealing server
# started for them.
# Prints a last line "N passed, N failed" and exits non-zero on any failure.
set -euo pipefail
cd "$(dirname "$0")"
bash build.sh
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
set +e
bash stubs/DealingServer/run.sh xvfb-run -a mono "$runner" tests/bin/Release/net48/LORROTEC.L2.FrontEnd.Tests.dll -noappdomain | tee /tmp/xunit-$$.log
status=${PIPESTATUS[0]}
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/xunit-$$.log | tail -1)
rm -f /tmp/xunit-$$.log
read -r total errors failed skipped <<<"$(echo "$summary" | tr -dc '0-9 ' | tr -s ' ')"
echo "$((total - errors - failed - skipped)) passed, $((failed + errors)) failed, ${skipped:-0} skipped"
exit "$status"
