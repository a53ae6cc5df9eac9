#!/usr/bin/env bash
# Starts the ForcaDeVendas web services (parts 004, 005) on loopback: builds them and the xsp4
# stand-in, copies the assemblies into 004_ForcaDeVendasWS/web/bin and serves that folder (one
# .asmx per service, web.config) on 127.0.0.1, port PORTA (default 8080), until stopped.
# Debian's xsp4 cannot start on Debian's Mono 6.8 (see stubs/Xsp4StandIn), so its stand-in serves.
# The database catalogue is CatalogoBancoDados.xml in SABRE_CONFIG (default config/, written by
# scripts/setup.sh, which runs first when it is missing).
set -euo pipefail
cd "$(dirname "$0")/.."

export SABRE_CONFIG="${SABRE_CONFIG:-$PWD/config}"
if [ -f "$SABRE_CONFIG/CatalogoBancoDados.xml" ]; then service postgresql start >/dev/null; else bash scripts/setup.sh; fi

saida="${TMPDIR:-/tmp}/forcadevendas-build"
dotnet build 004_ForcaDeVendasWS/ForcaDeVendasWS.csproj --artifacts-path "$saida" -nologo -v q
dotnet build stubs/Xsp4StandIn/Xsp4StandIn.csproj --artifacts-path "$saida" -nologo -v q
site=004_ForcaDeVendasWS/web
mkdir -p "$site/bin"
cp "$saida"/bin/ForcaDeVendasWS/debug/*.dll "$saida"/bin/Xsp4StandIn/debug/Xsp4StandIn.exe "$site/bin/"

export MONO_IOMAP=all
exec mono "$site/bin/Xsp4StandIn.exe" --address 127.0.0.1 --port "${PORTA:-8080}" --root "$site"
