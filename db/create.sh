#!/bin/sh
# Creates the database on the local PostgreSQL server and loads db/*.sql in name order.
# Idempotent: the database is dropped and created again each time (all data is lost).
# Run as root (it uses the postgres system account to create the role and the database).
#   DB_HOST, DB_PORT   server address (default 127.0.0.1, 5432)
#   DB_NAME            database name (default ecos)
#   DB_USER, DB_PASS   owner role and its password (default ecos / ecos)
#   PG_VERSION, PG_CLUSTER  Debian cluster started when it is not running (default 15 / main)
# The site and the services read the same values from connectionStrings "MDConnection":
#   Host=127.0.0.1;Port=5432;Database=ecos;Username=ecos;Password=ecos
set -e
DB_HOST=${DB_HOST:-127.0.0.1}
DB_PORT=${DB_PORT:-5432}
DB_NAME=${DB_NAME:-ecos}
DB_USER=${DB_USER:-ecos}
DB_PASS=${DB_PASS:-ecos}
PG_VERSION=${PG_VERSION:-15}
PG_CLUSTER=${PG_CLUSTER:-main}
DIR=$(cd "$(dirname "$0")" && pwd)

if ! pg_lsclusters -h 2>/dev/null | grep -q "^$PG_VERSION *$PG_CLUSTER .*online"; then
    pg_ctlcluster "$PG_VERSION" "$PG_CLUSTER" start
fi

runuser -u postgres -- psql -q -o /dev/null -v ON_ERROR_STOP=1 -p "$DB_PORT" <<EOF
select count(pg_terminate_backend(pid)) from pg_stat_activity where datname = '$DB_NAME' and pid <> pg_backend_pid();
drop database if exists $DB_NAME;
do \$\$ begin
    if not exists (select 1 from pg_roles where rolname = '$DB_USER') then
        create role $DB_USER login password '$DB_PASS';
    else
        alter role $DB_USER login password '$DB_PASS';
    end if;
end \$\$;
create database $DB_NAME owner $DB_USER encoding 'UTF8' template template0;
EOF

for f in "$DIR"/*.sql; do
    PGPASSWORD="$DB_PASS" PGOPTIONS="-c client_min_messages=warning" psql -q -v ON_ERROR_STOP=1 -h "$DB_HOST" -p "$DB_PORT" -U "$DB_USER" -d "$DB_NAME" -f "$f" >/dev/null
done
echo "database $DB_NAME created on $DB_HOST:$DB_PORT"
