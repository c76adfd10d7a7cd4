#!/bin/bash
# Start GARVENEX: build if needed, start the stand-ins it talks to, run it under Mono on a display.
# A second start while one runs says so and stops.
set -u
cd "$(dirname "$0")"
EXE=bin/Debug/GARVENEX.exe
ARGS=("$@")

exec 9>"${TMPDIR:-/tmp}/garvenex-$(id -u).lock"
if ! flock -n 9; then
  echo "程序已经启动，无需重复启动!"
  exit 1
fi

if [ ! -f "$EXE" ] || [ -n "$(find GARVENEX.csproj App.config Bootstrap Carrier CarrierCommon Common DalbeRix GARVENEX PopupControl -newer "$EXE" 2>/dev/null | head -1)" ]; then
  dotnet build GARVENEX.csproj -nologo -v q || exit 1
fi

# stand-ins: port, then the command (each listens on 127.0.0.1; App.config points at them)
STANDINS=(
  "8372 python3 stubs/update/update_stub.py --port 8372"
  "8371 python3 stubs/credit/credit_stub.py --port 8371 --account pay01:pw --operator op01:pw:示例旅行社"
  "8373 python3 stubs/lh800/lh800_stub.py 8373"
  "8350 python3 stubs/eterm/eterm_standin.py --port 8350 --account TEST01 --password pw --store bin/Debug/eterm_records.json"
  "18080 python3 stubs/b2b/b2b_site.py --port 18080 --store bin/Debug/b2b_site.json --eterm-store bin/Debug/eterm_records.json"
  "8791 python3 stubs/airweb/airweb.py 8791"
)
pids=()
for s in "${STANDINS[@]}"; do
  set -- $s
  port=$1; shift
  if ! (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
    "$@" >/dev/null 2>&1 9>&- &
    pids+=($!)
  fi
done
trap '[ ${#pids[@]} -gt 0 ] && kill "${pids[@]}" 2>/dev/null' EXIT

export MONO_IOMAP=all
# Mono's X11 key input needs a UTF-8 locale for typed Chinese text
export LANG=${LANG:-C.UTF-8}
# the airline web sites are host names fixed in the code: stubs/airweb answers them as the proxy
export http_proxy=http://127.0.0.1:8791 https_proxy=http://127.0.0.1:8791
if [ -n "${DISPLAY:-}" ]; then
  mono "$EXE" "${ARGS[@]}"
else
  xvfb-run -a mono "$EXE" "${ARGS[@]}"
fi
