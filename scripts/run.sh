#!/usr/bin/env bash
# Installs what is missing (Debian's mono-complete, xvfb, openbox, trayer, fonts-wqy-microhei, fonts-font-awesome), builds everything,
# starts the back-end stand-in server on 127.0.0.1 and then either runs all tests (`test`) or the
# WinForms program under Mono (`start`), with the settings pointing at that server.
set -euo pipefail
cd "$(dirname "$0")/.."

need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v Xvfb >/dev/null || need+=(xvfb)
command -v openbox >/dev/null || need+=(openbox)
command -v trayer >/dev/null || need+=(trayer)
[ -e /usr/share/fonts/truetype/wqy/wqy-microhei.ttc ] || need+=(fonts-wqy-microhei)
[ -e /usr/share/fonts/truetype/font-awesome/fontawesome-webfont.ttf ] || need+=(fonts-font-awesome)
if [ ${#need[@]} -gt 0 ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y "${need[@]}"
fi

dotnet build GaldeRel.slnx -c Release -v q -nologo

if [ -z "${DISPLAY:-}" ]; then
    Xvfb :99 -screen 0 1280x900x24 >/dev/null 2>&1 &
    XVFB_PID=$!
    export DISPLAY=:99
    sleep 1
    # A window manager, so that minimising a window works as on a desktop.
    openbox >/dev/null 2>&1 &
    WM_PID=$!
    sleep 2
    # A system tray for the program's tray icon, which shows only if the tray runs first.
    trayer --edge top --align right >/dev/null 2>&1 &
    TRAY_PID=$!
    sleep 1
fi

PORT="${STUB_PORT:-5080}"
export GALDEREL_API_URL="http://127.0.0.1:$PORT"
export GALDEREL_UPDATE_URL="http://127.0.0.1:$PORT"
export MONO_IOMAP=all
dotnet stubs/Server/bin/Release/net10.0/Server.dll --urls "$GALDEREL_API_URL" > stub-server.log 2>&1 &
SERVER_PID=$!
trap 'kill $SERVER_PID ${TRAY_PID:-} ${WM_PID:-} ${XVFB_PID:-} 2>/dev/null || true' EXIT
for _ in $(seq 1 100); do
    curl -sf "$GALDEREL_API_URL/api/common/currency/list" >/dev/null && break
    sleep 0.2
done

case "${1:-test}" in
    test) dotnet test tests/GaldeRel.Tests -c Release --no-build ;;
    start) mono GaldeRelWin/bin/Release/net48/GaldeRelWin.exe ;;
    *) echo "usage: scripts/run.sh [test|start]"; exit 2 ;;
esac
