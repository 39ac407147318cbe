#!/usr/bin/env bash
# BookSales: "./run.sh" serves the site on http://127.0.0.1:8080/ until Ctrl-C;
# "./run.sh test" serves a fresh one and runs the tests against it.
set -euo pipefail
cd "$(dirname "$0")"

if ! command -v fastcgi-mono-server4 >/dev/null || ! command -v mcs >/dev/null || ! command -v nginx >/dev/null; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q --no-install-recommends mono-runtime mono-mcs mono-fastcgi-server4 nginx-light
fi
dotnet build src/BookSales.csproj -nologo -v q

pids=()
trap 'kill "${pids[@]}" 2>/dev/null; wait' EXIT
python3 stubs/tds_server.py 1433 src/App_Data/BookSales.sql & pids+=($!)
(cd src && exec fastcgi-mono-server4 /applications=/:"$PWD"/ /socket=tcp:127.0.0.1:9000) & pids+=($!)
nginx -p "$PWD/" -c "$PWD/nginx.conf" & pids+=($!)
for port in 1433 9000 8080; do
    until (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null; do sleep 0.2; done
done

if [ "${1:-}" = test ]; then
    dotnet test tests/BookSales.Tests -nologo
else
    echo "BookSales: http://127.0.0.1:8080/Index.aspx (Ctrl-C stops it)"
    wait
fi
