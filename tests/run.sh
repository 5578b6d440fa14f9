#!/usr/bin/env bash
# Builds FileStringReplacer, runs it under mono on sample files and checks what they hold afterwards.
set -u
cd "$(dirname "$0")/.."
dotnet build -v q src/Sunflower/FileStringReplacer --nologo || { echo "0 passed, 1 failed"; exit 1; }
exe=$PWD/src/Sunflower/FileStringReplacer/bin/Debug/net48/FileStringReplacer.exe
dir=$(mktemp -d)
trap 'rm -rf "$dir"' EXIT
passed=0 failed=0
check() {
  if [ "$2" = "$3" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); printf 'FAIL %s: got [%s], expected [%s]\n' "$1" "$2" "$3"; fi
}

printf 'one\nHello World\nhello again\nend\n' > "$dir/replace.txt"
mono "$exe" "$dir/replace.txt" replace "HELLO" "new line"
check replace "$(cat "$dir/replace.txt")" $'one\nnew line\nhello again\nend'

printf 'one\nHello World\nhello again\nend\n' > "$dir/insert.txt"
mono "$exe" "$dir/insert.txt" Insert "hello" "added"
check insert "$(cat "$dir/insert.txt")" $'one\nHello World\nadded\nhello again\nend'

mono "$exe" "$dir/missing.txt" replace "a" "b"
check "missing file" "$? $(ls "$dir/missing.txt" 2> /dev/null)" "0 "

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
