#!/usr/bin/env bash
# Builds every part and runs all the tests under Mono; prints "N passed, N failed".
set -uo pipefail
ROOT=$(cd "$(dirname "$0")" && pwd)
cd "$ROOT"
export MONO_IOMAP=all
mkdir -p run
dotnet build PelviLin.slnx -v q -nologo || exit 1
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
mono "$runner" tests/bin/Debug/Tests.dll -xml run/test-results.xml -noshadow "$@"
rc=$?
python3 - run/test-results.xml <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().findall('assembly')
p = sum(int(x.get('passed', 0)) for x in a); f = sum(int(x.get('failed', 0)) + int(x.get('errors', 0)) for x in a)
print(f"{p} passed, {f} failed")
PY
exit $rc
