#!/bin/bash
# Builds the solution and runs the xunit tests under Mono on Xvfb, one test class to a process.
# Last line: "N passed, N failed".
# Mono with libgdiplus now and then aborts in native code ("Native Crash Reporting", e.g. a double free in
# GdipDeleteRegion) and then hangs; such a class is stopped and run once more in a new process. So is a class whose
# process still runs a minute after its tests finished: the runner's app-domain unload now and then aborts Mono's
# timer thread while it sorts its timers, and xunit's handler for that exception calls Environment.Exit, which
# waits for the unload while the unload waits for it. A class that fails, or crashes or hangs twice, counts as failed.
set -o pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build LARSII.slnx -c Debug -m 2>&1 | grep -E " error |Warn|Build succeeded|Time Elapsed" | grep -v warning | sort -u | tail -40
[ "${PIPESTATUS[0]}" = 0 ] || { echo "build failed"; echo "0 passed, 1 failed"; exit 1; }
RUNNER=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
OUT=tests/LARSII.Tests/bin/Debug
# The tests start from an empty home folder, as a new user does: the program's start makes its data folder there.
export HOME=$(mktemp -d /tmp/larsii-home.XXXXXX)
LOGS=/tmp/larsii-tests
rm -rf $LOGS; mkdir -p $LOGS
CLASSES=$(python3 - <<'PY'
import glob, re
for f in sorted(glob.glob('tests/LARSII.Tests/**/*.cs', recursive=True)):
    text = open(f, encoding='utf-8-sig').read()
    space, cls = re.search(r'^namespace (\S+)', text, re.M).group(1), None
    for line in text.splitlines():
        m = re.match(r'\s*(?:public |internal )?(?:sealed |static |abstract )*(?:partial )?class (\w+)', line)
        cls = m.group(1) if m else cls
        if cls and re.match(r'\s*\[(Fact|Theory)', line):
            print(space + '.' + cls)
            cls = None
PY
)
# Runs one class on an X server of its own; returns 3 when Mono aborted in native code, 4 when the process still
# runs a minute after its tests finished.
# Xvfb picks a free display itself and writes its number once it takes connections (xvfb-run -a guessed the
# number from lock files, and a class now and then started while its display wasn't there).
run_class() {
  rm -f "$LOGS/$1.display"
  Xvfb -displayfd 3 -nolisten tcp -screen 0 1280x1024x24 3> "$LOGS/$1.display" 2>> "$LOGS/xvfb.log" &
  local xvfb=$! i=0
  while [ ! -s "$LOGS/$1.display" ] && [ $i -lt 300 ]; do sleep 0.1; i=$((i + 1)); done
  # Output goes to a file, so a stand-in a test left running can't hold a pipe open.
  DISPLAY=:$(head -1 "$LOGS/$1.display") setsid timeout 600 mono "$RUNNER" "$OUT/LARSII.Tests.dll" -noshadow -parallel none -class "$1" -xml "$LOGS/$1.xml" > "$LOGS/$1.log" 2>&1 < /dev/null &
  local pid=$! r after=0
  while kill -0 $pid 2>/dev/null && ! grep -qs "Native Crash Reporting" "$LOGS/$1.log" && [ $after -lt 60 ]; do
    sleep 1; grep -qs "^  Finished: " "$LOGS/$1.log" && after=$((after + 1))
  done
  if grep -qs "Native Crash Reporting" "$LOGS/$1.log"; then sleep 5; kill -KILL -- -$pid 2>/dev/null; wait $pid 2>/dev/null; r=3
  elif kill -0 $pid 2>/dev/null; then kill -KILL -- -$pid 2>/dev/null; wait $pid 2>/dev/null; r=4
  else wait $pid; r=$?; fi
  kill $xvfb 2>/dev/null; wait $xvfb 2>/dev/null
  return $r
}
rc=0
for c in $CLASSES; do
  run_class $c; r=$?
  if [ $r = 3 ]; then
    grep -B2 -A3 "Native Crash Reporting" "$LOGS/$c.log" | head -8; echo "Mono aborted while running $c; running it again"
    rm -f "$LOGS/$c.xml"; run_class $c; r=$?
  elif [ $r = 4 ]; then
    echo "$c still ran a minute after its tests finished; running it again"
    rm -f "$LOGS/$c.xml"; run_class $c; r=$?
  fi
  [ $r = 0 ] || { rc=1; echo "--- $c (exit $r)"; grep -vE '^\s+at ' "$LOGS/$c.log" | tail -40; }
done
python3 - $LOGS $CLASSES <<'PY'
import sys, os, xml.etree.ElementTree as ET
p = f = 0
for c in sys.argv[2:]:
    try:
        a = ET.parse(os.path.join(sys.argv[1], c + '.xml')).getroot().find('assembly')
        p, f = p + int(a.get('passed')), f + int(a.get('failed')) + int(a.get('errors', '0'))
        for t in a.iter('test'):
            if t.get('result') == 'Fail':
                print('FAILED:', t.get('name'), (t.findtext('failure/message') or '')[:300].replace('\n', ' '))
    except Exception:
        print('FAILED:', c, 'gave no results')
        f += 1
print(f"{p} passed, {f} failed")
PY
exit $rc
