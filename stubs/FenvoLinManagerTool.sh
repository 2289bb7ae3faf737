#!/usr/bin/env bash
# Starts FenvoLinManagerTool against the gateway stand-in: FENVOLIN_GATEWAY is the copy of the gateway sample in
# the working folder ($FENVOLIN_WORK, default run/ beside this repository's folders), made once.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
work=${FENVOLIN_WORK:-$top/run}
mkdir -p "$work"
[ -f "$work/gateway.json" ] || cp "$top/stubs/DownloadDataGtw/gateway-sample.json" "$work/gateway.json"
export FENVOLIN_GATEWAY="${FENVOLIN_GATEWAY:-$work/gateway.json}" MONO_IOMAP=all
exec mono "$top/FenvoLinManagerTool/bin/Debug/net48/FenvoLinManagerTool.exe" "$@"
