#!/usr/bin/env bash
# Builds the program and the tests, runs every test under Mono and Xvfb, and ends with "N passed, N failed".
# Each test class runs in a process of its own: the pages are single instances of the process.
set -u
cd "$(dirname "$0")/.."
gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl || exit 1
rm -rf tests/TestResults
export LANG=ja_JP.UTF-8 MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/ptyshim.so"
dotnet build tests/DTUCon.Tests -v q -nologo || { echo "0 passed, 1 failed"; exit 1; }
rc=0
for cls in $(sed -n 's/^\s*public class \([A-Za-z]*Tests\)\b.*/\1/p' tests/DTUCon.Tests/*.cs); do
	xvfb-run -a dotnet test tests/DTUCon.Tests --no-build --filter "FullyQualifiedName~DTUCon.Tests.$cls." \
		--logger "trx;LogFileName=$cls.trx" --results-directory tests/TestResults "$@" || rc=1
done
passed=0; failed=0
for trx in tests/TestResults/*.trx; do
	[ -f "$trx" ] || continue
	p=$(grep -o 'passed="[0-9]*"' "$trx" | head -1 | grep -o '[0-9]*')
	f=$(grep -o 'failed="[0-9]*"' "$trx" | head -1 | grep -o '[0-9]*')
	passed=$((passed + ${p:-0})); failed=$((failed + ${f:-0}))
done
[ "$passed" -gt 0 ] || failed=$((failed + 1))
echo "$passed passed, $failed failed"
[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ]
