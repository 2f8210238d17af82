#!/usr/bin/env bash
# Builds and serves the site on this machine: SQL Server stand-in, fastcgi-mono-server4, nginx.
#   bash run.sh start   install what is missing, build, serve http://127.0.0.1:8080/ until stopped
#   bash run.sh test    the same on a fresh database, run the tests, stop, exit with their code
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
RUN=$ROOT/.run
DBPORT=$(grep -o 'Data Source=127.0.0.1,[0-9]*' web/web.config | cut -d, -f2)
PIDS=()

install_missing() {
    local missing=""
    for p in mono-devel mono-fastcgi-server4 nginx libgdiplus fonts-dejavu-core curl; do
        dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
    done
    command -v python3 >/dev/null || missing="$missing python3"
    if [ -n "$missing" ]; then
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing
    fi
}

wait_for() {
    for _ in $(seq 1 120); do
        if "$@" 2>/dev/null; then return 0; fi
        sleep 1
    done
    echo "no answer: $*" >&2
    return 1
}

serve() {  # database, web root
    python3 stubs/sqlserver/server.py --port "$DBPORT" --db "$1" &
    PIDS+=($!)
    wait_for bash -c "echo >/dev/tcp/127.0.0.1/$DBPORT"
    fastcgi-mono-server4 /applications=/:"$2" /socket=tcp:127.0.0.1:9000 >"$RUN/mono.log" 2>&1 &
    PIDS+=($!)
    sed -e "s|WEBROOT|$2|" -e "s|PREFIX|$RUN|g" host/nginx.conf >"$RUN/nginx.conf"
    nginx -c "$RUN/nginx.conf" -g 'daemon off;' &
    PIDS+=($!)
    wait_for curl -sf -o /dev/null "http://127.0.0.1:8080/Admin/index/out.aspx?msg=ready&url=index/main.aspx"
}

stop() {
    if [ ${#PIDS[@]} -gt 0 ]; then
        kill "${PIDS[@]}" 2>/dev/null || true
        wait 2>/dev/null || true
    fi
}
trap stop EXIT

install_missing
mkdir -p "$RUN"
dotnet build ClassifiedAds.csproj -c Release -nologo -v q
case "${1:-}" in
    start)
        serve "$RUN/ads.sqlite3" "$ROOT/web"
        echo "The site is at http://127.0.0.1:8080/ (Ctrl-C stops it)"
        wait
        ;;
    test)
        # a fresh copy of the web root, so that the tests' ads' pages stay out of web/Info/
        rm -rf "$RUN/test.sqlite3" "$RUN/web" && cp -r web "$RUN/web" && rm -f "$RUN"/web/Info/*.html
        cp tests/captcha.aspx "$RUN/web/"  # the tests read the captcha code from the session through it
        serve "$RUN/test.sqlite3" "$RUN/web"
        SITE=http://127.0.0.1:8080/ dotnet test tests/ClassifiedAds.Tests.csproj -nologo
        ;;
    *)
        echo "usage: bash run.sh start|test" >&2
        exit 2
        ;;
esac
