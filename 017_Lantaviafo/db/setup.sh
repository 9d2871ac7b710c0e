#!/bin/sh
# Installs and starts PostgreSQL (stands in for the FrontOffice SQL Server) and MariaDB (the back
# office), then creates both databases from the files beside this script. Idempotent: both databases
# are dropped and created again, a running server is left running. Run as root.
set -e
cd "$(dirname "$0")"
FO_DB=lantavia_fo BO_DB=lantavia_bo USUARIO=lantavia CLAVE=lantavia

export DEBIAN_FRONTEND=noninteractive
if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1 || ! command -v mysqld_safe >/dev/null 2>&1; then
    apt-get update -qq
    apt-get install -y -qq postgresql mariadb-server >/dev/null
fi

# PostgreSQL
VERSION=$(ls /usr/lib/postgresql | sort -n | tail -1)
if ! pg_lsclusters -h | grep -q .; then pg_createcluster "$VERSION" main; fi
CLUSTER=$(pg_lsclusters -h | head -1 | awk '{print $1" "$2}')
pg_lsclusters -h | head -1 | grep -q online || pg_ctlcluster $CLUSTER start
for i in $(seq 30); do su postgres -c "psql -qAtc 'select 1'" >/dev/null 2>&1 && break; sleep 1; done
su postgres -c "psql -q" <<SQL
do \$\$ begin
  if not exists (select from pg_roles where rolname = '$USUARIO') then create role $USUARIO login password '$CLAVE'; end if;
end \$\$;
drop database if exists $FO_DB;
create database $FO_DB owner $USUARIO;
SQL
for f in frontoffice.sql frontoffice_procedimientos.sql frontoffice_datos.sql; do
    PGPASSWORD=$CLAVE psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U $USUARIO -d $FO_DB -f "$f" >/dev/null
done

# MariaDB
if ! mysqladmin ping >/dev/null 2>&1; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    [ -d /var/lib/mysql/mysql ] || mysql_install_db --user=mysql >/dev/null
    (mysqld_safe >/dev/null 2>&1 &)
    for i in $(seq 30); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql <<SQL
drop database if exists $BO_DB;
create database $BO_DB;
create user if not exists '$USUARIO'@'localhost' identified by '$CLAVE';
create user if not exists '$USUARIO'@'127.0.0.1' identified by '$CLAVE';
grant all on $BO_DB.* to '$USUARIO'@'localhost';
grant all on $BO_DB.* to '$USUARIO'@'127.0.0.1';
SQL
mysql $BO_DB < backoffice.sql
echo "FrontOffice: PostgreSQL database $FO_DB; back office: MariaDB database $BO_DB (user $USUARIO)"
