#!/usr/bin/env bash
# Starts the program with the device stand-ins and a local SMTP server (see README.md).
#   bash start.sh [/debug]
# DTU stand-in on /tmp/ttyDTU (state: $DTU_STATE, default stubs/example/dtu.json),
# accessory-unit stand-in on /tmp/ttyKOKI (state: $KOKI_STATE, default stubs/example/koki.json),
# SMTP server on 127.0.0.1:2525 printing every mail it receives.
set -u
cd "$(dirname "$0")"
dotnet build src/DTUCon/DTUCon.csproj -v q -nologo || exit 1
gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl || exit 1
pids=()
trap 'kill "${pids[@]}" 2>/dev/null' EXIT
socat pty,raw,echo=0,link=/tmp/ttyDTU EXEC:"python3 $PWD/stubs/dtu.py ${DTU_STATE:-$PWD/stubs/example/dtu.json}",pty,raw,echo=0 &
pids+=($!)
socat pty,raw,echo=0,link=/tmp/ttyKOKI EXEC:"python3 $PWD/stubs/koki.py ${KOKI_STATE:-$PWD/stubs/example/koki.json}",pty,raw,echo=0 &
pids+=($!)
/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 &
pids+=($!)
sleep 1
export LANG=ja_JP.UTF-8 MONO_IOMAP=all
run=(env LD_PRELOAD="$PWD/stubs/ptyshim.so" mono src/DTUCon/bin/Debug/net48/DTUCon.exe "$@")
if [ -n "${DISPLAY:-}" ]; then "${run[@]}"; else xvfb-run -a "${run[@]}"; fi
