#!/usr/bin/env bash
# Builds every project, then runs every test under Mono and Xvfb; ends with "N passed, N failed".
set -o pipefail
cd "$(dirname "$0")"
dotnet build All.slnx -nologo -v q -clp:ErrorsOnly || exit 1
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
home=$(mktemp -d)
log=$(mktemp)
# A fresh HOME and machine registry keep the tests' registry, settings and data away from the user's own.
HOME=$home MONO_REGISTRY_PATH=$home/machine-registry MONO_EVENTLOG_TYPE=local:$home/eventlog xvfb-run -a mono "$runner" tests/bin/Debug/net48/Tests.dll -parallel none -noshadow | tee "$log"
code=$?
summary=$(grep -E "Total: [0-9]+" "$log" | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
rm -rf "$home" "$log"
[ -n "$summary" ] || { echo "0 passed, 1 failed"; exit 1; }
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit $code
