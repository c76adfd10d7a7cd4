#!/bin/bash
# Builds the tests once, then runs each test class in its own test process (under xvfb-run when
# there is no display): the program keeps process-wide state (web proxy, config, message boxes,
# the UI thread of its forms) that one class's fixtures would otherwise hand on to the next.
set -u
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
X=(); [ -z "${DISPLAY:-}" ] && X=(xvfb-run -a)
dotnet build tests/GARVENEX.Tests/GARVENEX.Tests.csproj -nologo -v q || exit 1
passed=0; failed=0; rc=0
for c in $(grep -ho 'class [A-Za-z0-9_]*Tests\b' tests/GARVENEX.Tests/*.cs | awk '{print $2}' | sort -u); do
  out=$("${X[@]}" dotnet test tests/GARVENEX.Tests/GARVENEX.Tests.csproj --no-build --filter "FullyQualifiedName~GARVENEX.Tests.$c." 2>&1)
  r=$?
  # a test process that crashed leaves its stand-ins running on the fixed ports the next classes use
  pkill -f "$PWD/stubs/" || true
  echo "$out" | grep -E '^\s+Failed |Error Message|^\S.*(Passed|Failed)!|Aborted' -A3 | grep -v '^--$' | head -60
  p=$(echo "$out" | sed -nE 's/.*Passed: +([0-9]+).*/\1/p' | tail -1); f=$(echo "$out" | sed -nE 's/.*Failed: +([0-9]+),.*/\1/p' | tail -1)
  passed=$((passed + ${p:-0})); failed=$((failed + ${f:-0}))
  [ $r -ne 0 ] && { rc=1; [ "${f:-0}" = 0 ] && failed=$((failed + 1)); }
  echo "$c: ${p:-0} passed, ${f:-0} failed"
done
echo "$passed passed, $failed failed"
exit $rc
