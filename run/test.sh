#!/usr/bin/env bash
# Builds everything (dotnet build of ecos.slnx), starts the site (run/start.sh), runs the tests with
# xunit's console runner under Mono (under Xvfb: the process editor's tests create its forms), stops the site and
# prints "N passed, N failed".
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
cd "$top"
dotnet build ecos.slnx -nologo -v quiet -clp:ErrorsOnly
bash run/start.sh
export ECOS_URL=http://127.0.0.1:${ECOS_PORT:-8080}/
trap 'bash "$top/run/stop.sh"' EXIT
runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
set +e
MONO_IOMAP=all xvfb-run -a mono "$runner" tests/bin/norviNia.Tests.dll -noshadow -parallel none -xml run/state/tests.xml
rc=$?
set -e
python3 - run/state/tests.xml <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
print('%s passed, %s failed' % (a.get('passed'), a.get('failed')))
PY
exit $rc
