#!/usr/bin/env bash
# Installs what a fresh machine lacks (Mono with WinForms, xsp4, Xvfb, PostgreSQL, the SMTP server
# python3-aiosmtpd), starts PostgreSQL on loopback and (re)creates the database with the schema under
# database/.
# SABRE_TEST_DB names the database (default: enterprise).
set -euo pipefail
cd "$(dirname "$0")/.."

pacotes="mono-devel mono-xsp4 libmono-system-web-mvc3.0-cil libmono-system-windows-forms4.0-cil xvfb xauth xdg-utils libsqlite3-0 postgresql openssl python3-aiosmtpd"
faltam=""
for p in $pacotes; do dpkg -s "$p" >/dev/null 2>&1 || faltam="$faltam $p"; done
if [ -n "$faltam" ]; then
    export DEBIAN_FRONTEND=noninteractive
    apt-get update -q
    apt-get install -y -q $faltam
fi

service postgresql start >/dev/null
for i in $(seq 1 30); do su postgres -c "pg_isready -q -h 127.0.0.1" && break; sleep 1; done
su postgres -c "psql -q -c \"ALTER USER postgres PASSWORD 'postgres'\""

banco="${SABRE_TEST_DB:-enterprise}"
su postgres -c "dropdb --if-exists $banco" >/dev/null
su postgres -c "createdb $banco"
for f in database/*.sql; do
    su postgres -c "psql -q -v ON_ERROR_STOP=1 -d $banco -f $f" >/dev/null
done
echo "database $banco ready"

# The configuration folder of the start commands and examples (SABRE_CONFIG, default config/ in
# the checkout): a database catalogue whose company "1" is this database, its connection fields
# encrypted with the framework's cipher (Triple DES, as UtilitarioDeCriptografia has it).
config="${SABRE_CONFIG:-$PWD/config}"
mkdir -p "$config"
cifre() { printf '%s' "$1" | openssl enc -des-ede3-cbc -K "$(printf 'SabreFramework.Catalogos' | od -An -tx1 | tr -d ' \n')" -iv "$(printf 'SbCatIV8' | od -An -tx1 | tr -d ' \n')" -base64 -A; }
cat > "$config/CatalogoBancoDados.xml" <<XML
<?xml version="1.0" encoding="utf-8"?>
<CatalogoBancoDados xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
  <BancoDados>
    <Identificador>1</Identificador>
    <Descricao>Empresa 1</Descricao>
    <Servidor>$(cifre 127.0.0.1)</Servidor>
    <Porta>$(cifre 5432)</Porta>
    <NomeBaseDados>$(cifre "$banco")</NomeBaseDados>
    <Usuario>$(cifre postgres)</Usuario>
    <Senha>$(cifre postgres)</Senha>
  </BancoDados>
</CatalogoBancoDados>
XML
echo "configuration folder $config"
