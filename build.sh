#!/usr/bin/env bash
# ./build.sh test   builds everything and runs the tests under Mono and Xvfb
# ./build.sh start  starts the stand-in server, then the program
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

build() {
  dotnet build EnterpriseApps.sln -c Debug -nologo -v q -clp:ErrorsOnly
}

printer() {
  # CUPS with cups-pdf stands in for the printer: each page lands as a PDF in ~/PDF
  command -v cupsd >/dev/null || return 0
  pgrep -x cupsd >/dev/null || cupsd || true
  for i in $(seq 1 20); do lpstat -r >/dev/null 2>&1 && break; sleep 0.5; done
  if ! lpstat -p PDF >/dev/null 2>&1; then
    lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd >/dev/null 2>&1 || true
    lpadmin -d PDF >/dev/null 2>&1 || true
  fi
}

speaker() {
  # With no sound card, ALSA's null device takes the program's beeps; else Mono's player spins a core for each one
  [ -e /dev/snd ] && return 0
  printf 'pcm.!default { type null }\n' > "${TMPDIR:-/tmp}/alsa-null.conf"
  export ALSA_CONFIG_PATH="${TMPDIR:-/tmp}/alsa-null.conf"
}

case "${1:-}" in
  test)
    build
    printer
    speaker
    out=tests/bin/Debug/net48
    log=$(mktemp)
    set +e
    # a test left waiting on a modal dialog must fail the run, not hang it
    timeout 1800 xvfb-run -a mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
      "$out/EnterpriseApps.Tests.dll" -noshadow -parallel none 2>&1 | tee "$log"
    rc=${PIPESTATUS[0]}
    set -e
    line=$(grep -E '=== TEST EXECUTION SUMMARY ===' -A 20 "$log" | grep -E 'Total: [0-9]+' | tail -1 || true)
    total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line")
    failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
    skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
    rm -f "$log"
    if [ -z "$line" ]; then echo "0 passed, 1 failed"; exit 1; fi
    echo "$((total - failed - skipped)) passed, $failed failed"
    [ "$rc" -eq 0 ] && [ "$failed" -eq 0 ]
    ;;
  start)
    build
    printer
    speaker
    if [ -f stubs/Server/bin/Debug/net48/Server.exe ]; then
      mono stubs/Server/bin/Debug/net48/Server.exe &
      server=$!
      trap 'kill $server 2>/dev/null || true' EXIT
      sleep 1
    fi
    cd 001_EvmeniaDranoNoWindows/bin/Debug/net48
    if [ -n "${DISPLAY:-}" ]; then mono welnevia.exe "${@:2}"; else xvfb-run -a mono welnevia.exe "${@:2}"; fi
    ;;
  *)
    echo "usage: ./build.sh test|start" >&2; exit 2 ;;
esac
