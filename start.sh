#!/usr/bin/env bash
# Builds and starts the site: the SQL Server stand-in, the Mono FastCGI server and nginx on 127.0.0.1.
# Settings (environment): PORT (site, 8080), SQL_PORT (14330, as Web.config's MSqlDSN names it),
# FCGI_PORT (9000), DATA (folder of the database file and logs, ./run), SITE (site root, 006_PelviLin/src),
# NOBUILD=1 skips the build. Runs until stopped.
set -euo pipefail
ROOT=$(cd "$(dirname "$0")" && pwd)
PORT=${PORT:-8080} SQL_PORT=${SQL_PORT:-14330} FCGI_PORT=${FCGI_PORT:-9000}
DATA=$(mkdir -p "${DATA:-$ROOT/run}" && cd "${DATA:-$ROOT/run}" && pwd)
SITE=$(cd "${SITE:-$ROOT/006_PelviLin/src}" && pwd)
export MONO_IOMAP=all
[ -n "${NOBUILD:-}" ] || dotnet build "$ROOT/PelviLin.slnx" -v q -nologo
pids=()
trap 'kill ${pids[@]} 2>/dev/null; wait' EXIT INT TERM

# the site's relative DocumentPath and PhysicalAttachPath (also in the backup files it names to the server) are taken from the site root
(cd "$SITE" && exec mono "$ROOT/stubs/SqlServerStandIn/bin/Debug/SqlServerStandIn.exe" --port "$SQL_PORT" --db "$DATA/HRb2b.db" \
	--init "$ROOT/006_PelviLin/src/Install/HRb2b.sql" > "$DATA/sql.log" 2>&1) & pids+=($!)
for i in $(seq 100); do grep -q listening "$DATA/sql.log" && break; sleep 0.2; done

(cd "$SITE" && exec fastcgi-mono-server4 --applications=/:"$SITE" --socket=tcp:127.0.0.1:"$FCGI_PORT" \
	--logfile="$DATA/fastcgi.log" --loglevels=Standard) & pids+=($!)
sed -e "s|@DATA@|$DATA|g; s|@PORT@|$PORT|g; s|@SITE@|$SITE|g; s|@FCGI_PORT@|$FCGI_PORT|g; s|@ROOT@|$ROOT|g" \
	"$ROOT/nginx.conf" > "$DATA/nginx.conf"
nginx -c "$DATA/nginx.conf" -p "$DATA" & pids+=($!)
echo "Site: http://127.0.0.1:$PORT/"
wait -n "${pids[@]}"
