#!/usr/bin/env bash
# Starts MivoZa (part 008's Program, with 009, 010 and 001): PostgreSQL up with the schema
# (scripts/setup.sh runs first when the configuration folder or the database is missing; it writes
# the catalogue CatalogoBancoDados.xml with company "1"), the stand-in of the bank's online boleto
# registration service on 127.0.0.1:8095 (the program's UrlRegistroBoletoOnline setting), the
# build, and the program under Mono; under Xvfb when there is no DISPLAY. The stand-in stops when
# the program ends.
set -euo pipefail
cd "$(dirname "$0")/.."

export SABRE_CONFIG="${SABRE_CONFIG:-$PWD/config}"
banco="${SABRE_TEST_DB:-enterprise}"
service postgresql start >/dev/null 2>&1 || true
if [ ! -f "$SABRE_CONFIG/CatalogoBancoDados.xml" ] || ! su postgres -c "psql -lqt" 2>/dev/null | cut -d'|' -f1 | grep -qw "$banco"; then
    bash scripts/setup.sh
fi

saida="${TMPDIR:-/tmp}/mivoza-build"
dotnet build 008_MivoZaCIHWinForms/MivoZa.CIH_WinForms.csproj --artifacts-path "$saida" -nologo -v q
dotnet build stubs/RegistroBoletoStandIn/RegistroBoletoStandIn.csproj --artifacts-path "$saida" -nologo -v q

mono "$saida/bin/RegistroBoletoStandIn/debug/RegistroBoletoStandIn.exe" 8095 &
standin=$!
trap 'kill $standin 2>/dev/null || true' EXIT

export MONO_IOMAP=all
programa="$saida/bin/MivoZa.CIH_WinForms/debug/MivoZa.CIH_WinForms.exe"
if [ -n "${DISPLAY:-}" ]; then mono "$programa"; else xvfb-run -a -s "-screen 0 1280x800x24" mono "$programa"; fi
