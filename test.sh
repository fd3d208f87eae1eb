#!/usr/bin/env bash
# The test command: builds every part and the tests, starts a fresh site with the stand-ins (start.sh --fresh,
# run folder run/test), runs the tests under Mono with xunit.console, stops what it started, and ends with
# the line "N passed, N failed". Extra arguments go to xunit.console (e.g. -class EvneTro.Tests.InstallTests).
set -uo pipefail
top=$(cd "$(dirname "$0")" && pwd); cd "$top"
export RUN_DIR=$top/run/test MONO_IOMAP=all
dotnet build EvneTro.sln -nologo -v q || exit 1
dotnet build tests/EvneTro.Tests -nologo -v q || exit 1
./start.sh --fresh || exit 1
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/EvneTro.Tests/bin/Debug/net48/EvneTro.Tests.dll \
  -parallel none -noshadow -xml "$RUN_DIR/results.xml" "$@"
./start.sh stop
python3 - "$RUN_DIR/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    asm = ET.parse(sys.argv[1]).getroot().find('assembly')
    passed, failed = int(asm.get('passed')), int(asm.get('failed')) + int(asm.get('errors', 0))
except Exception:
    passed, failed = 0, 1
print('%d passed, %d failed' % (passed, failed))
sys.exit(1 if failed or not passed else 0)
PY
