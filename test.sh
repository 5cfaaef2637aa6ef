#!/usr/bin/env bash
# Installs what is missing (Mono, Xvfb, libgdiplus), builds every project and runs the tests
# under Mono with the xunit console runner. Ends with "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")"
need=()
command -v mono >/dev/null || need+=(mono-devel)
command -v xvfb-run >/dev/null || need+=(xvfb)
command -v xauth >/dev/null || need+=(xauth)
[ -e /usr/lib/libgdiplus.so ] || [ -e /usr/lib/x86_64-linux-gnu/libgdiplus.so.0 ] || need+=(libgdiplus)
if [ ${#need[@]} -gt 0 ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi
for project in stubs/HostProgram/HostProgram.csproj Autodesk.Civil.Mx/Autodesk.Civil.Mx.csproj tests/GenIO.Tests/GenIO.Tests.csproj; do
    dotnet build "$project" -c Release -nologo -v q
done
runner=$(find "$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')"/xunit.runner.console/2.9.3 -name xunit.console.exe -path '*net48*' | head -1)
out=tests/GenIO.Tests/bin/Release/net48
set +e
MONO_IOMAP=all xvfb-run -a mono "$runner" "$out/GenIO.Tests.dll" -xml "$out/results.xml" -noshadow
code=$?
set -e
python3 - "$out/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find("assembly")
print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed")
PY
exit $code
