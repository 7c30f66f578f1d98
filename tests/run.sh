#!/bin/bash
# Builds the solution and runs the xunit tests under Mono inside xvfb-run.
# Last line: "N passed, N failed".
set -o pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build LARSII.slnx -c Debug -m 2>&1 | grep -E " error |Warn|Build succeeded|Time Elapsed" | grep -v warning | sort -u | tail -40
[ "${PIPESTATUS[0]}" = 0 ] || { echo "build failed"; echo "0 passed, 1 failed"; exit 1; }
RUNNER=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
OUT=tests/LARSII.Tests/bin/Debug
# The tests start from an empty home folder, as a new user does: the program's start makes its data folder there.
export HOME=$(mktemp -d /tmp/larsii-home.XXXXXX)
# Output goes to a file, so a stand-in a test left running can't hold a pipe open.
rm -f /tmp/larsii-tests.xml
timeout 1500 xvfb-run -a mono "$RUNNER" "$OUT/LARSII.Tests.dll" -noshadow -parallel none -xml /tmp/larsii-tests.xml > /tmp/larsii-tests.log 2>&1 < /dev/null
rc=$?
grep -vE '^\s+at ' /tmp/larsii-tests.log | tail -80
python3 - <<'PY'
import xml.etree.ElementTree as ET
try:
    a = ET.parse('/tmp/larsii-tests.xml').getroot().find('assembly')
    p, f = int(a.get('passed')), int(a.get('failed')) + int(a.get('errors', '0'))
    for t in a.iter('test'):
        if t.get('result') == 'Fail':
            print('FAILED:', t.get('name'), (t.findtext('failure/message') or '')[:300].replace('\n', ' '))
except Exception:
    p, f = 0, 1
print(f"{p} passed, {f} failed")
PY
exit $rc
