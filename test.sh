#!/usr/bin/env bash
# Builds the launcher and its stand-ins, then runs the launcher's three jobs under Mono on an Xvfb display.
cd "$(dirname "$0")" && dotnet build -v q src && dotnet build -v q stubs/VSPackage || exit 1
tool=/usr/share/Contoso_Tools/CodeRocket/CodeRocket.exe
Xvfb :99 2>/dev/null & x=$!; trap 'kill $x' EXIT; export DISPLAY=:99; sleep 1
pass=0 fail=0
result() { if [ $? = 0 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
# launch [box]: runs the launcher as a user starts it; with "box", waits for its box, notes in $check
# whether it is the "Instance Check" one and clicks its OK. Every wait is bounded.
launch() {
  timeout 20 mono src/bin/Debug/net48/CodeRocketLauncher.exe > out.txt & pid=$! ok=
  if [ "$1" = box ]; then
    for i in $(seq 50); do ok=$(xdotool search --onlyvisible --name '^OK$') && break; sleep 0.2; done
    check=$(xdotool search --onlyvisible --name '^Instance Check$')
    xdotool mousemove --window "$ok" 5 5 click 1
  fi
  wait $pid
}
rm -f "$tool"
launch box && [ -n "$ok" ] && [ -z "$check" ]; result "failed start: a box that is not the instance check, exit 0"
install -D stubs/CodeRocket.exe "$tool"
launch && grep -q started out.txt; result "launch: the tool starts, no box"
stubs/VSPackage/bin/Debug/net10.0/VSPackage & vs=$!
for i in $(seq 50); do pgrep -x VSPackage > /dev/null && break; sleep 0.2; done
launch box && [ -n "$check" ] && ! grep -q started out.txt; result "instance check: its box, nothing started"
kill $vs
rm -f out.txt
echo "$pass passed, $fail failed"
[ $fail = 0 ]
