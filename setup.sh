#!/usr/bin/env bash
# README command 1: installs what the program needs, starts PostgreSQL with the schema loaded and
# the SMTP server, builds everything and runs the tests. Safe to run again.
set -euo pipefail
cd "$(dirname "$0")"
top=$(pwd)
run="$top/Caps.SubmitAPlan/bin/Debug/net48"
packages="mono-devel libmono-system-web4.0-cil libmono-system-windows-forms4.0-cil postgresql unixodbc odbc-postgresql python3-aiosmtpd xvfb xauth"
if ! dpkg -s $packages >/dev/null 2>&1; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi

# PostgreSQL: database unisap owned by role unisap, and the schema when it is not there yet.
cluster=$(ls /etc/postgresql | sort -V | tail -n 1)
pg_ctlcluster "$cluster" main status >/dev/null || pg_ctlcluster "$cluster" main start
until su postgres -c "pg_isready -q"; do sleep 1; done
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname='unisap'\"" | grep -q 1 ||
	su postgres -c "psql -c \"CREATE ROLE unisap LOGIN PASSWORD 'unisap'\""
su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname='unisap'\"" | grep -q 1 ||
	su postgres -c "createdb -O unisap unisap"
if [ -z "$(PGPASSWORD=unisap psql -h 127.0.0.1 -U unisap -tAc "SELECT to_regclass('bcsbplan')" unisap)" ]; then
	PGPASSWORD=unisap psql -q -h 127.0.0.1 -U unisap -v ON_ERROR_STOP=1 -f Caps.SubmitAPlan/sql/schema.sql unisap
fi

# The ODBC data source UNISAP, system-wide.
grep -q '^\[UNISAP\]' /etc/odbc.ini 2>/dev/null ||
	printf '[UNISAP]\nDriver=PostgreSQL Unicode\nServername=127.0.0.1\nPort=5432\nDatabase=unisap\n' >> /etc/odbc.ini

# Build, then the SMTP server on this machine, delivering to the Maildir beside the program
# of this checkout.
dotnet build Caps.SubmitAPlan.slnx
mkdir -p "$run/Maildir/tmp" "$run/Maildir/new" "$run/Maildir/cur"
# Its process id stays in one file outside the checkout, so that a run from any checkout stops
# the server that an earlier run started, and nothing else: after a restart the process id may
# name another program, so it is stopped only while it is an aiosmtpd.
pidfile=/run/unisap-smtp.pid
pid=$(cat "$pidfile" 2>/dev/null || true)
if grep -qs aiosmtpd "/proc/$pid/cmdline"; then
	kill "$pid"
	while grep -qs aiosmtpd "/proc/$pid/cmdline"; do sleep 1; done
fi
setsid /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:25 -c aiosmtpd.handlers.Mailbox "$run/Maildir" >/dev/null 2>&1 < /dev/null &
echo $! > "$pidfile"
until (exec 3<>/dev/tcp/127.0.0.1/25) 2>/dev/null; do sleep 1; done

export MONO_IOMAP=all MONO_EVENTLOG_TYPE="local:$top/tests/bin/eventlog"
# -noreset: Mono opens the display twice, and a server that resets in between refuses it. A test
# that hangs is stopped after five minutes and named.
xvfb-run -a -s -noreset dotnet test --no-build --blame-hang-timeout 5m --blame-hang-dump-type none Caps.SubmitAPlan.slnx
