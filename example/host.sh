#!/usr/bin/env bash
# Builds the library into example/bin and serves the example site on 127.0.0.1:
# fastcgi-mono-server4 runs the ASP.NET application, nginx passes it the requests.
#   bash example/host.sh start   build, start both servers, print the URL
#   bash example/host.sh stop    stop both servers
# PORT (default 8080) is nginx's port, FCGI_PORT (default 9000) the FastCGI port.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
run="$here/obj/host"
port=${PORT:-8080}
fcgi=${FCGI_PORT:-9000}

stop() {
	[ -f "$run/nginx.pid" ] && nginx -p "$run" -c "$run/nginx.conf" -s stop 2>/dev/null || true
	[ -f "$run/fcgi.pid" ] && kill "$(cat "$run/fcgi.pid")" 2>/dev/null || true
	rm -f "$run/nginx.pid" "$run/fcgi.pid"
}

start() {
	stop
	dotnet build "$here/../src/DrameTec.Calendar2.csproj" -c Release -nologo -v q
	mkdir -p "$here/bin" "$run"
	cp "$here/../src/bin/Release/net48/DrameTec.Calendar2.dll" "$here/bin/"
	cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
	access_log off;
	client_body_temp_path $run/body;
	fastcgi_temp_path $run/fastcgi;
	proxy_temp_path $run/proxy;
	uwsgi_temp_path $run/uwsgi;
	scgi_temp_path $run/scgi;
	server {
		listen 127.0.0.1:$port;
		root $here;
		location / {
			index Default.aspx;
			fastcgi_index Default.aspx;
			include /etc/nginx/fastcgi_params;
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_param PATH_INFO "";
			fastcgi_pass 127.0.0.1:$fcgi;
		}
	}
}
CONF
	MONO_IOMAP=all nohup fastcgi-mono-server4 --applications=/:"$here" --socket=tcp:127.0.0.1:"$fcgi" \
		--logfile="$run/fcgi.log" --loglevels=Standard > "$run/fcgi.out" 2>&1 &
	echo $! > "$run/fcgi.pid"
	nginx -p "$run" -c "$run/nginx.conf"
	# Wait until the first page answers: Mono compiles the site on the first request.
	for i in $(seq 1 120); do
		curl -sf -o /dev/null "http://127.0.0.1:$port/Default.aspx" && break
		sleep 1
	done
	echo "Example served at http://127.0.0.1:$port/Default.aspx"
}

case "${1:-start}" in
	start) start ;;
	stop) stop ;;
	*) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
