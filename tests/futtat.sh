#!/usr/bin/env bash
# Installs what the build and the tests need (Debian), builds everything and runs all tests under Xvfb.
# Ends with the line "N passed, N failed". Usage: bash tests/futtat.sh [telepit]  (telepit: install only)
set -u
cd "$(dirname "$0")/.."
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || [ ! -e /usr/lib/x86_64-linux-gnu/libsqlite3.so.0 -a ! -e /usr/lib/aarch64-linux-gnu/libsqlite3.so.0 ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth libsqlite3-0 >/dev/null || exit 1
fi
[ "${1:-}" = telepit ] && exit 0
dotnet build tests/DRANOVIA.Tests/DRANOVIA.Tests.csproj -nologo -v q || exit 1
rm -rf TestResults
xvfb-run -a dotnet test tests/DRANOVIA.Tests/DRANOVIA.Tests.csproj --no-build \
  --logger "trx;LogFileName=r.trx" --results-directory TestResults
rc=$?
c=$(grep -o '<Counters [^>]*' TestResults/r.trx 2>/dev/null)
p=$(sed -nE 's/.* passed="([0-9]+)".*/\1/p' <<<"$c"); f=$(sed -nE 's/.* failed="([0-9]+)".*/\1/p' <<<"$c")
echo "${p:-0} passed, ${f:-0} failed"
[ -n "$c" ] || exit 1
exit $rc
