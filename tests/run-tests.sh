#!/usr/bin/env bash
# Builds the program and the tests, runs every test under Mono and Xvfb, and ends with "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl || exit 1
rm -rf tests/TestResults
export LANG=ja_JP.UTF-8 MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/ptyshim.so"
xvfb-run -a dotnet test tests/DTUCon.Tests --logger "trx;LogFileName=result.trx" --results-directory tests/TestResults "$@"
rc=$?
trx=tests/TestResults/result.trx
if [ ! -f "$trx" ]; then echo "0 passed, 1 failed"; exit 1; fi
passed=$(grep -o 'passed="[0-9]*"' "$trx" | head -1 | grep -o '[0-9]*')
failed=$(grep -o 'failed="[0-9]*"' "$trx" | head -1 | grep -o '[0-9]*')
echo "${passed:-0} passed, ${failed:-0} failed"
[ "$rc" -eq 0 ] && [ "${failed:-0}" -eq 0 ]
