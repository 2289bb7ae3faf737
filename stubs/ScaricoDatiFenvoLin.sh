#!/usr/bin/env bash
# Starts ScaricoDatiFenvoLin against the stand-ins, in a working folder ($FENVOLIN_WORK, default run/ beside this
# repository's folders) that it prepares once: ETCS.ini and Dbserver.dat (SQL Server, TipoDB 0), the
# SQLite database ETWeb.db from the shipped schema with the sample patient, and a copy of the
# gateway sample. Arguments: IDCENTRO IDLOGIN IDANA (default 1 1 1).
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
work=${FENVOLIN_WORK:-$top/run}
mkdir -p "$work"
[ -f "$work/ETCS.ini" ] || printf '[General]\nDbServer=.\nDbNome=ETWeb\nProgramPath=%s/\nDataPath=%s/\nSQLSecurity=1\n' "$work" "$work" > "$work/ETCS.ini"
[ -f "$work/Dbserver.dat" ] || printf 'FenvoLin\n0\n0\n\n' > "$work/Dbserver.dat"
[ -f "$work/ETWeb.db" ] || cat "$top/ScaricoDatiFenvoLin/schema/SqlServer.sql" "$top/stubs/sample-patient.sql" | sqlite3 "$work/ETWeb.db"
[ -f "$work/gateway.json" ] || cp "$top/stubs/DownloadDataGtw/gateway-sample.json" "$work/gateway.json"
export USERPROFILE="$work" SYMENIX_DB_DIR="$work" FENVOLIN_GATEWAY="${FENVOLIN_GATEWAY:-$work/gateway.json}" MONO_IOMAP=all
if [ $# -eq 0 ]; then set -- 1 1 1; fi
exec mono "$top/ScaricoDatiFenvoLin/bin/Debug/net48/ScaricoDatiFenvoLin.exe" "$@"
