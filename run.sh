#!/bin/bash
# ./run.sh start: serves the site at http://localhost:8080/ until stopped (Ctrl+C).
# ./run.sh test: serves it, runs the tests in tests/ and stops what it started.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
RUN=/tmp/peduncle-run

setup() {
    if ! command -v mono > /dev/null || ! command -v fastcgi-mono-server4 > /dev/null || ! command -v nginx > /dev/null; then
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mono-fastcgi-server4 nginx
    fi
    service postgresql start
    sql() { su postgres -c "psql -tAc \"$1\""; }
    [ "$(sql "select 1 from pg_roles where rolname = 'peduncle'")" = 1 ] || sql "create role peduncle login password 'peduncle'"
    [ "$(sql "select 1 from pg_database where datname = 'peduncle'")" = 1 ] || sql "create database peduncle owner peduncle"
    PGPASSWORD=peduncle psql -q -h localhost -U peduncle -d peduncle -f src/App_Data/schema.sql
    dotnet build src/Site.csproj
}

serve() {
    mkdir -p $RUN
    cat > $RUN/nginx.conf <<EOF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/nginx.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:8080;
        root $ROOT/src;
        location / {
            index Default.aspx;
            fastcgi_index Default.aspx;
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
EOF
    fastcgi-mono-server4 /applications=/:$ROOT/src/ /socket=tcp:127.0.0.1:9000 > $RUN/fastcgi.log 2>&1 &
    FASTCGI=$!
    nginx -c $RUN/nginx.conf &
    NGINX=$!
    trap 'kill $NGINX $FASTCGI 2> /dev/null; wait' EXIT
    trap exit INT TERM
    for i in $(seq 180); do
        curl -sf -o /dev/null http://localhost:8080/Default.aspx && return
        sleep 1
    done
    echo "The site did not answer; see $RUN/fastcgi.log" >&2
    exit 1
}

case "$1" in
    start) setup; serve; echo "Serving http://localhost:8080/ (Ctrl+C stops)"; wait ;;
    test) setup; serve; dotnet test tests ;;
    *) echo "usage: $0 start|test" >&2; exit 2 ;;
esac
