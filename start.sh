#!/usr/bin/env bash
# Installs what the site needs, starts PostgreSQL, the FastCGI server and nginx, and waits until the site answers.
# `bash start.sh stop` stops the FastCGI server and nginx that it started.
set -e
cd "$(dirname "$0")"
[ ! -f run/nginx.pid ] || nginx -p "$PWD/" -c nginx.conf -s stop 2>/dev/null || true
[ ! -f run/fastcgi.pid ] || kill "$(cat run/fastcgi.pid)" 2>/dev/null || true
rm -f run/fastcgi.pid
[ "$1" != stop ] || exit 0

PACKAGES="mono-fastcgi-server4 nginx-light postgresql odbc-postgresql unixodbc curl"
dpkg -s $PACKAGES > /dev/null 2>&1 || {
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $PACKAGES
}

# A socket lock left behind by a server that is no longer running stops PostgreSQL's start.
service postgresql status > /dev/null || rm -f /var/run/postgresql/.s.PGSQL.*.lock
service postgresql start
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname = 'lorvetro'\"" | grep -q 1 ||
    su postgres -c "psql -qc \"CREATE ROLE lorvetro LOGIN PASSWORD 'lorvetro'\""
su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname = 'lorvetro'\"" | grep -q 1 ||
    su postgres -c "createdb -O lorvetro lorvetro"
PGPASSWORD=lorvetro psql -h 127.0.0.1 -U lorvetro -d lorvetro -q -f db/AuctionStatus.sql

mkdir -p run
fastcgi-mono-server4 --applications=/:"$PWD/src" --socket=tcp:127.0.0.1:9000 > run/fastcgi.log 2>&1 &
echo $! > run/fastcgi.pid
nginx -p "$PWD/" -c nginx.conf -e run/error.log

for i in $(seq 120); do
    [ "$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/stubs/SignIn.aspx)" != 302 ] || break
    [ "$i" -lt 120 ] || { echo "The site did not answer: see run/fastcgi.log"; exit 1; }
    sleep 1
done
echo "Open http://127.0.0.1:8080/stubs/SignIn.aspx?LoginMode=1&ExchangesAllowed=NSE,BSE"
