#!/bin/bash
# Creates (drops and recreates) the database the programs use and loads db/schema.sql and
# db/seed.sql.  Works on Debian after `apt-get install postgresql`: run as root (it switches
# to the postgres system user), as postgres, or as any user with PGPASSWORD set for the DB
# login.  It starts the local cluster when it is down (root only), and gives the DB login
# postgres the password the programs' configs use.
#
#   bash db/load.sh            database "EnergoCenter" (Config.DataBase default) on 127.0.0.1:5432
#
# Environment: DB_NAME (default EnergoCenter), DB_PASSWORD (password set for the postgres
# login, default postgres), PGPORT (default 5432).
set -euo pipefail

DIR="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
DB_NAME="${DB_NAME:-EnergoCenter}"
DB_PASSWORD="${DB_PASSWORD:-postgres}"
export PGPORT="${PGPORT:-5432}"
export PGOPTIONS="${PGOPTIONS:---client-min-messages=warning}"

if [ "$(id -u)" = 0 ]; then
    psql_su() { runuser -u postgres -- psql -X -q -v ON_ERROR_STOP=1 "$@"; }
    # start the Debian cluster(s) when nothing answers
    if ! runuser -u postgres -- pg_isready -q -p "$PGPORT" 2>/dev/null; then
        if command -v pg_ctlcluster >/dev/null 2>&1; then
            pg_lsclusters -h | while read -r ver name _; do pg_ctlcluster "$ver" "$name" start || true; done
        else
            service postgresql start
        fi
        for _ in $(seq 1 30); do runuser -u postgres -- pg_isready -q -p "$PGPORT" && break; sleep 1; done
    fi
elif [ "$(id -un)" = postgres ]; then
    psql_su() { psql -X -q -v ON_ERROR_STOP=1 "$@"; }
else
    export PGPASSWORD="${PGPASSWORD:-$DB_PASSWORD}"
    psql_su() { psql -X -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U postgres "$@"; }
fi

psql_su -d postgres -v db="$DB_NAME" -v pw="$DB_PASSWORD" <<'SQL'
ALTER USER postgres PASSWORD :'pw';
DROP DATABASE IF EXISTS :"db" WITH (FORCE);
CREATE DATABASE :"db" ENCODING 'UTF8' TEMPLATE template0;
-- the programs write dates as dd.mm.yyyy literals
ALTER DATABASE :"db" SET datestyle = 'ISO, DMY';
SQL

psql_su -d "$DB_NAME" -o /dev/null < "$DIR/schema.sql"
psql_su -d "$DB_NAME" -o /dev/null < "$DIR/seed.sql"
echo "database \"$DB_NAME\" loaded (login postgres/$DB_PASSWORD on 127.0.0.1:$PGPORT)"
