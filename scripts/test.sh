#!/usr/bin/env bash
# Builds the suite and runs every test project under Mono (with a display for the screens);
# prints 'N passed, N failed' from the runner's results.
set -euo pipefail
cd "$(dirname "$0")/.."

bash scripts/setup.sh
dotnet build Enterprise.sln -nologo -v q
for p in tests/*/*.csproj; do dotnet build "$p" -nologo -v q; done

export MONO_IOMAP=all
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
resultados="$(mktemp -d)"
falha=0
# Each project gets a display number of its own: xvfb-run does not wait for its Xvfb to exit, and
# the exiting server's clean-up can remove the socket of a new one started on the same number.
tela=100
for p in tests/*/*.csproj; do
    nome="$(basename "$p" .csproj)"
    dll="$(dirname "$p")/bin/Debug/net48/$nome.dll"
    xvfb-run -n $tela -a mono "$runner" "$dll" -noshadow -noappdomain -parallel none -xml "$resultados/$nome.xml" || falha=1
    tela=$((tela + 1))
done

python3 - "$resultados" <<'PY'
import glob, sys, xml.etree.ElementTree as ET
passed = failed = skipped = 0
for f in glob.glob(sys.argv[1] + "/*.xml"):
    for a in ET.parse(f).getroot().iter("assembly"):
        passed += int(a.get("passed", 0)); failed += int(a.get("failed", 0)) + int(a.get("errors", 0)); skipped += int(a.get("skipped", 0))
print(f"{passed} passed, {failed} failed" + (f", {skipped} skipped" if skipped else ""))
PY
exit $falha
