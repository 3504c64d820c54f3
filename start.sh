#!/usr/bin/env bash
# Builds and starts the service: the host stand-in (stubs/HostServices), then fastcgi-mono-server4
# on the web root FusionServices/src and nginx on http://127.0.0.1:8082/.
#   bash start.sh         start (stops a running copy first)
#   bash start.sh stop    stop
cd "$(dirname "$0")" || exit 1
top=$PWD
run=$top/.run

stop() {
    for name in nginx fastcgi hostservices; do
        if [ -f "$run/$name.pid" ]; then
            kill "$(cat "$run/$name.pid")" 2>/dev/null
            rm -f "$run/$name.pid"
        fi
    done
    sleep 1
}

stop
[ "$1" = stop ] && exit 0

mkdir -p "$run/tmp"
dotnet build FusionServices.sln -nologo -v q || exit 1

nohup dotnet stubs/HostServices/bin/Debug/net10.0/HostServices.dll >"$run/hostservices.log" 2>&1 &
echo $! >"$run/hostservices.pid"

MONO_IOMAP=all TMPDIR="$run/tmp" nohup fastcgi-mono-server4 /applications=/:"$top/FusionServices/src/" \
    /socket=tcp:127.0.0.1:9000 /printlog=True /loglevels=Standard >"$run/fastcgi.log" 2>&1 &
echo $! >"$run/fastcgi.pid"

nohup nginx -p "$run/" -c "$top/nginx.conf" >"$run/nginx.log" 2>&1 &
echo $! >"$run/nginx.pid"

# The first request compiles Global.asax and starts Web API.
for i in $(seq 1 60); do
    if [ "$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:8082/v2/General/About")" = 200 ]; then
        echo "Service started on http://127.0.0.1:8082/ (logs in .run/ and FusionServices/src/App_Data/logs/)"
        exit 0
    fi
    sleep 1
done
echo "The service did not answer; see .run/*.log" >&2
exit 1
