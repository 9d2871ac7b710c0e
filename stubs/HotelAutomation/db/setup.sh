#!/bin/bash
# Prepara il database "hotel" del server Hotel automation sostitutivo (stubs/HotelAutomation):
# installa PostgreSQL se manca, lo avvia se fermo (va bene anche se è già avviato), crea il ruolo
# e il database "hotel" se mancano e li ricarica da schema.sql e seed.sql. Si può rilanciare.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
    export DEBIAN_FRONTEND=noninteractive
    apt-get update -qq
    apt-get install -y -qq postgresql >/dev/null
fi
ver=$(ls /usr/lib/postgresql | sort -n | tail -1)
if ! pg_lsclusters -h | grep -q "^$ver main"; then
    pg_createcluster "$ver" main >/dev/null
fi
pg_ctlcluster "$ver" main start >/dev/null 2>&1 || true
for i in $(seq 60); do
    su postgres -c "psql -qAtc 'select 1'" >/dev/null 2>&1 && break
    sleep 1
done
psql_su() { su postgres -c "psql -v ON_ERROR_STOP=1 -qAt $*"; }
if [ "$(psql_su "-c \"select 1 from pg_roles where rolname='hotel'\"")" != "1" ]; then
    psql_su "-c \"create role hotel\""
fi
psql_su "-c \"alter role hotel login createdb password 'hotel'\""
if [ "$(psql_su "-c \"select 1 from pg_database where datname='hotel'\"")" != "1" ]; then
    psql_su "-c \"create database hotel owner hotel\""
fi
export PGPASSWORD=hotel PGOPTIONS='-c client_min_messages=warning'
cat "$here/schema.sql" "$here/seed.sql" | psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U hotel -d hotel
psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U hotel -d hotel \
    -c "update demo.parametri set valore = '$(dirname "$here")/data' where nome = 'HR_CartellaDocClientiDitte'"
echo "hotel database ready"
