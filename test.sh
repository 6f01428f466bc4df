#!/usr/bin/env bash
# Builds every project, then runs every test under Mono and Xvfb; ends with "N passed, N failed".
set -o pipefail
cd "$(dirname "$0")"
dotnet build All.slnx -nologo -v q -clp:ErrorsOnly || exit 1
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
home=$(mktemp -d)
log=$home/log
touch "$log"
# A fresh HOME and machine registry keep the tests' registry, settings and data away from the user's own.
# The tray program's survey thread sleeps inside a finally block, which Mono cannot abort when the runner
# ends: once the results are written the runner is given a few seconds, then stopped.
HOME=$home MONO_REGISTRY_PATH=$home/machine-registry MONO_EVENTLOG_TYPE=local:$home/eventlog \
  xvfb-run -a -s "-screen 0 1024x768x24" mono "$runner" tests/bin/Debug/net48/Tests.dll -parallel none -noshadow -noappdomain -xml "$home/results.xml" > "$log" 2>&1 &
pid=$!
tail -f "$log" --pid=$pid &
while kill -0 $pid 2>/dev/null && ! grep -q "</assemblies>" "$home/results.xml" 2>/dev/null; do sleep 1; done
for i in $(seq 10); do kill -0 $pid 2>/dev/null || break; sleep 1; done
pkill -P $pid 2>/dev/null; kill $pid 2>/dev/null; wait $pid 2>/dev/null
sleep 1
summary=$(grep -E "Total: [0-9]+" "$log" | tail -1)
rm -rf "$home"
[ -n "$summary" ] || { echo "0 passed, 1 failed"; exit 1; }
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$failed" = 0 ] && [ "$errors" = 0 ]
