#!/usr/bin/env bash
# Serves the site at http://127.0.0.1:8080/ until stopped: MariaDB, the SMTP server (aiosmtpd),
# Mono's FastCGI server and nginx. "bash run.sh test" runs the tests against it, stops all it
# started and exits with the tests' result. Data, mail and logs stay in .run/.
set -e
cd "$(dirname "$0")"
ROOT=$PWD RUN=$PWD/.run
need=
for p in mono-devel mono-fastcgi-server4 nginx-light mariadb-server python3-aiosmtpd; do
  dpkg -s $p >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
dotnet build Web/Web.csproj -nologo -v q
mkdir -p $RUN/mail/tmp $RUN/mail/new $RUN/mail/cur $RUN/nginx
pids=()
trap 'kill ${pids[@]} 2>/dev/null; wait' EXIT
SQL="mysql --socket=$RUN/mysql.sock"
fresh=
if [ ! -d $RUN/db ]; then
  mysql_install_db --no-defaults --user=root --datadir=$RUN/db --auth-root-authentication-method=normal >$RUN/db.log
  fresh=1
fi
mariadbd --no-defaults --user=root --datadir=$RUN/db --socket=$RUN/mysql.sock \
  --bind-address=127.0.0.1 --port=3306 >>$RUN/db.log 2>&1 & pids+=($!)
for i in $(seq 60); do mysqladmin --socket=$RUN/mysql.sock ping >/dev/null 2>&1 && break; sleep 1; done
[ -z "$fresh" ] || $SQL <Biz/Database.sql
$SQL <stubs/Players.sql
/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:8025 -c aiosmtpd.handlers.Mailbox $RUN/mail & pids+=($!)
fastcgi-mono-server4 /applications=/:$ROOT/Web/src /socket=tcp:127.0.0.1:9000 >$RUN/mono.log 2>&1 & pids+=($!)
cat >$RUN/nginx.conf <<EOF
daemon off; user root; pid $RUN/nginx.pid; error_log $RUN/nginx.log;
events {}
http {
  access_log off; charset utf-8;
  client_body_temp_path $RUN/nginx/body; fastcgi_temp_path $RUN/nginx/fastcgi;
  proxy_temp_path $RUN/nginx/proxy; uwsgi_temp_path $RUN/nginx/uwsgi; scgi_temp_path $RUN/nginx/scgi;
  server {
    listen 127.0.0.1:8080;
    location ~* ^/App_Data/ { return 404; }
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME $ROOT/Web/src\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:9000;
    }
  }
}
EOF
nginx -c $RUN/nginx.conf & pids+=($!)
for i in $(seq 120); do curl -sf -o /dev/null http://127.0.0.1:8080/Login.aspx && break; sleep 1; done
echo "Serving http://127.0.0.1:8080/Login.aspx"
if [ "$1" = test ]; then
  dotnet test tests/Tests.csproj -nologo
else
  wait
fi
