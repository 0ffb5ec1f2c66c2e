#!/usr/bin/env bash
# ./site.sh start: builds the site and serves src/ on http://127.0.0.1:8080 until stopped.
# ./site.sh test:  builds it, serves a copy with a fresh database on 127.0.0.1:8180, runs the tests, stops it.
set -eu
root=$(cd "$(dirname "$0")" && pwd)
tmp=$(mktemp -d)
pids=()
stop() { [ ${#pids[@]} -eq 0 ] || kill "${pids[@]}" 2>/dev/null || true; wait 2>/dev/null || true; rm -rf "$tmp"; }
trap stop EXIT
trap 'exit 130' INT TERM

# serve SITE PORT: nginx on PORT hands every request to Mono's FastCGI server on PORT+1.
serve() {
  local site=$1 port=$2
  [ -f "$site/App_Data/Database1.sqlite" ] || sqlite3 "$site/App_Data/Database1.sqlite" < "$site/App_Data/schema.sql"
  cat > "$tmp/nginx.conf" <<CONF
daemon off;
pid $tmp/nginx.pid;
error_log $tmp/nginx.log;
events {}
http {
  access_log off;
  client_body_temp_path $tmp/body;
  fastcgi_temp_path $tmp/fastcgi;
  client_max_body_size 10m;
  server {
    listen 127.0.0.1:$port;
    root $site;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$((port + 1));
    }
  }
}
CONF
  LD_LIBRARY_PATH="$site/bin" fastcgi-mono-server4 /applications=/:"$site"/ /socket=tcp:127.0.0.1:$((port + 1)) > "$tmp/mono.log" 2>&1 &
  pids+=($!)
  nginx -c "$tmp/nginx.conf" -p "$tmp" &
  pids+=($!)
  for _ in $(seq 120); do
    kill -0 "${pids[@]}" 2>/dev/null || break
    curl -sf -o /dev/null "http://127.0.0.1:$port/Users/Index" && return 0
    sleep 1
  done
  cat "$tmp/mono.log" "$tmp/nginx.log" >&2
  return 1
}

dotnet build -nologo -v q -clp:ErrorsOnly "$root/src/SyreBex.csproj"
case "${1:-}" in
  start)
    serve "$root/src" 8080
    echo "Serving http://127.0.0.1:8080 (Ctrl-C stops it)"
    wait ;;
  test)
    mkdir "$tmp/site"
    cp -r "$root/src/." "$tmp/site"
    rm -rf "$tmp/site/App_Data/Database1.sqlite" "$tmp/site/Files/"*
    serve "$tmp/site" 8180
    sqlite3 "$tmp/site/App_Data/Database1.sqlite" "INSERT INTO Admins (UserName, Password) VALUES ('admin', 'test-password');"
    SITE_URL=http://127.0.0.1:8180 dotnet test "$root/tests/SyreBex.Tests/SyreBex.Tests.csproj" ;;
  *)
    echo "usage: $0 start|test" >&2; exit 2 ;;
esac
