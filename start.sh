#!/usr/bin/env bash
# Starts the JALNORIO course feedback web application on this machine (Debian, as root):
# installs what is missing, starts PostgreSQL with the schema and seed, the stand-in SMTP server,
# then the FastCGI server and nginx, serving http://127.0.0.1:8080/.
# "bash start.sh test" starts the same services, then builds and runs the tests instead, on a
# database of their own made anew from the schema and seed.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
RUN=$ROOT/.run
PG=/usr/lib/postgresql/15/bin
mkdir -p "$RUN"

missing=()
for package in mono-complete libmono-microsoft-web-infrastructure1.0-cil mono-fastcgi-server4 nginx-light \
               postgresql-15 python3-aiosmtpd openssl ca-certificates-mono; do
    dpkg -s "$package" >/dev/null 2>&1 || missing+=("$package")
done
if [ ${#missing[@]} -gt 0 ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${missing[@]}"
fi

# PostgreSQL, with the schema and seed on its first start
if [ ! -d "$RUN/pg/data" ]; then
    mkdir -p "$RUN/pg" && chown postgres "$RUN/pg"
    su postgres -c "$PG/initdb -D $RUN/pg/data -U postgres --auth-local=trust --auth-host=md5" >/dev/null
fi
if ! su postgres -c "$PG/pg_ctl -D $RUN/pg/data status" >/dev/null; then
    su postgres -c "$PG/pg_ctl -D $RUN/pg/data -l $RUN/pg/pg.log -o '-c listen_addresses=127.0.0.1 -p 5432 -k $RUN/pg' -w start" >/dev/null
fi
# ends the server that this copy started earlier, whose pid the file $1 keeps, if it still runs
stop() {
    local pid
    pid=$(cat "$1" 2>/dev/null) || return 0
    if kill "$pid" 2>/dev/null; then
        for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
    fi
}
sql() { psql -h "$RUN/pg" -U postgres -tAc "$1"; }
# (re)makes the database named $1 from the schema and seed
database() {
    sql "DROP DATABASE IF EXISTS $1" >/dev/null
    sql "CREATE DATABASE $1 OWNER jalnorio" >/dev/null
    PGPASSWORD=jalnorio psql -h 127.0.0.1 -U jalnorio -d "$1" -q -v ON_ERROR_STOP=1 -f src/sql/schema.sql -f src/sql/seed.sql
}
[ -n "$(sql "SELECT 1 FROM pg_roles WHERE rolname = 'jalnorio'")" ] || sql "CREATE USER jalnorio PASSWORD 'jalnorio'" >/dev/null
[ -n "$(sql "SELECT 1 FROM pg_database WHERE datname = 'jalnorio'")" ] || database jalnorio

# the stand-in SMTP server on 127.0.0.1:587, with a certificate for localhost that Mono trusts
SMTP=$RUN/smtp
if [ ! -f "$SMTP/server.crt" ]; then
    mkdir -p "$SMTP"
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=JALNORIO stand-in CA $(date +%s%N)" \
        -keyout "$SMTP/ca.key" -out "$SMTP/ca.crt" 2>/dev/null
    openssl req -newkey rsa:2048 -nodes -subj "/CN=localhost" -keyout "$SMTP/server.key" -out "$SMTP/server.csr" 2>/dev/null
    printf 'subjectAltName=DNS:localhost,DNS:127.0.0.1,IP:127.0.0.1\n' >"$SMTP/san.ext"
    openssl x509 -req -in "$SMTP/server.csr" -CA "$SMTP/ca.crt" -CAkey "$SMTP/ca.key" -CAcreateserial -days 3650 \
        -extfile "$SMTP/san.ext" -out "$SMTP/server.crt" 2>/dev/null
fi
cert-sync --quiet "$SMTP/ca.crt"
stop "$RUN/smtp.pid"
setsid nohup /usr/bin/python3 stubs/smtp_server.py "$RUN/mail" "$SMTP/server.crt" "$SMTP/server.key" >"$RUN/smtp.log" 2>&1 &
echo $! >"$RUN/smtp.pid"

if [ "${1:-}" = test ]; then
    database jalnorio_test
    dotnet test tests/Tests.csproj
    exit
fi

# the web application: FastCGI server behind nginx
dotnet build src/JALNORIO.csproj -nologo -v q
stop "$RUN/fastcgi.pid"
setsid nohup fastcgi-mono-server4 /applications=/:"$ROOT/src/" /socket=tcp:127.0.0.1:9000 >"$RUN/fastcgi.log" 2>&1 &
echo $! >"$RUN/fastcgi.pid"
mkdir -p "$RUN/nginx"
cat >"$RUN/nginx/nginx.conf" <<CONF
worker_processes 1;
pid $RUN/nginx/nginx.pid;
error_log $RUN/nginx/error.log;
events { worker_connections 64; }
http {
  access_log off;
  client_body_temp_path $RUN/nginx/body;
  fastcgi_temp_path $RUN/nginx/fastcgi;
  server {
    listen 127.0.0.1:8080;
    root $ROOT/src;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:9000;
    }
  }
}
CONF
if [ -f "$RUN/nginx/nginx.pid" ] && kill -0 "$(cat "$RUN/nginx/nginx.pid")" 2>/dev/null; then
    nginx -c "$RUN/nginx/nginx.conf" -s reload
else
    nginx -c "$RUN/nginx/nginx.conf"
fi
for _ in $(seq 60); do
    curl -fs -o /dev/null http://127.0.0.1:8080/ && break
    sleep 1
done
echo "JALNORIO is served at http://127.0.0.1:8080/"
