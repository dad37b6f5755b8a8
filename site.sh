#!/usr/bin/env bash
# Builds the site, starts MariaDB and the site on 127.0.0.1.
#   ./site.sh test   runs the tests, then stops what it started
#   ./site.sh start  leaves them running
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD run=$PWD/.run
mkdir -p "$run"
dotnet build src -nologo -v q
[ -d "$run/db/mysql" ] || mariadb-install-db --no-defaults --datadir="$run/db" --user=root --auth-root-authentication-method=normal > "$run/db-install.log"
mariadbd --no-defaults --datadir="$run/db" --socket="$run/db.sock" --pid-file="$run/db.pid" \
  --bind-address=127.0.0.1 --port=3306 --skip-name-resolve --user=root > "$run/db.log" 2>&1 &
stop() { nginx -p "$root" -c conf/nginx.conf -s stop || true; kill $(jobs -p) 2>/dev/null || true; wait; }
[ "${1:-}" = start ] || trap stop EXIT
for i in $(seq 60); do mariadb-admin --socket="$run/db.sock" ping > /dev/null 2>&1 && break; sleep 1; done
mariadb --socket="$run/db.sock" -uroot <<'SQL'
CREATE DATABASE IF NOT EXISTS backoffice;
CREATE USER IF NOT EXISTS 'backoffice'@'127.0.0.1' IDENTIFIED BY 'backoffice';
GRANT ALL ON backoffice.* TO 'backoffice'@'127.0.0.1';
SQL
mariadb --socket="$run/db.sock" -uroot backoffice < db/schema.sql
fastcgi-mono-server4 --applications=/:"$root" --socket=tcp:127.0.0.1:9000 > "$run/mono.log" 2>&1 &
nginx -p "$root" -c conf/nginx.conf
for i in $(seq 60); do curl -sf -o /dev/null -m 60 http://127.0.0.1:8080/stubs/SignIn.aspx && break; sleep 1; done
if [ "${1:-}" = start ]; then
  echo "Open http://127.0.0.1:8080/stubs/SignIn.aspx?StaffID=7&RewardID=5&LangID=1"
else
  dotnet test tests -nologo
fi
