#!/bin/sh
# Runs bin/DeviceFixer.exe as the README's start command does and compares all it prints to stdout.
PATH=$PWD/stubs:$PATH
passed=0 failed=0
check() {
	want=$1
	shift
	got=$(xvfb-run -a mono bin/DeviceFixer.exe "$@")
	if [ "$got" = "$want" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); printf 'FAIL %s:\n%s\n' "$*" "$got"; fi
}
check 'A: disabled
B: disabled
2 device(s) disabled.
A: enabled
B: enabled
2 device(s) enabled.' "-dA B"
check 'A: disabled
1 device(s) disabled.
A: enabled
1 device(s) enabled.' plain "-D A " -dB
check '0 device(s) disabled.
0 device(s) enabled.'
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
