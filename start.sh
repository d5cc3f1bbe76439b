#!/usr/bin/env bash
# README command 2: starts the program in its window, in its output folder, under xvfb-run when
# there is no display. PostgreSQL and the SMTP server must be running (README command 1).
set -euo pipefail
cd "$(dirname "$0")/Caps.SubmitAPlan/bin/Debug/net48"
mkdir -p inbox eventlog
export MONO_IOMAP=all MONO_EVENTLOG_TYPE="local:$(pwd)/eventlog"
if [ -n "${DISPLAY:-}" ]; then
	exec mono Caps.SubmitAPlan.exe
fi
exec xvfb-run -a -s -noreset mono Caps.SubmitAPlan.exe
