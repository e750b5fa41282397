#!/usr/bin/env bash
# Starts the site: Mono's FastCGI server behind nginx on 127.0.0.1, and the licence server's stand-in
# (stubs/); makes the database from src/App_Data/shop.sql when it is missing; stops them all when it ends.
# Ports: PORT (the site, 8080), FCGI_PORT (9000), STUB_PORT (8099).
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080} FCGI_PORT=${FCGI_PORT:-9000} STUB_PORT=${STUB_PORT:-8099}
[ -f src/App_Data/shop.db ] || sqlite3 src/App_Data/shop.db < src/App_Data/shop.sql
run=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    charset utf-8;
    client_body_temp_path $run;
    client_body_buffer_size 1m;
    fastcgi_max_temp_file_size 0;
    server {
        listen 127.0.0.1:$PORT;
        root $PWD/src;
        location / {
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
$(sed "s/STUB_PORT/$STUB_PORT/" stubs/license-host.conf)
}
CONF
http_proxy=http://127.0.0.1:$STUB_PORT fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:$FCGI_PORT &
nginx -c "$run/nginx.conf" &
echo "Site: http://127.0.0.1:$PORT/adminlogin.aspx (admin / admin888)"
wait
