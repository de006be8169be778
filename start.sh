#!/usr/bin/env bash
# Starts the program: the head-office stand-in (stubs/HeadOfficeServer) on 127.0.0.1:18080 first,
# unless something already listens there, then TellaRel.exe under Mono. Build first with ./build.sh.
# Needs a display: run it in a desktop session, or as  xvfb-run -a -s "-screen 0 1280x1024x24" ./start.sh
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
if ! (exec 3<>/dev/tcp/127.0.0.1/18080) 2>/dev/null; then
  mono stubs/HeadOfficeServer/bin/Debug/HeadOfficeServer.exe 18080 &
  server=$!
  trap 'kill $server 2>/dev/null' EXIT
  sleep 2
fi
stubs/cups-pdf/start-cups.sh  # the driver printer: CUPS and its PDF queue
cd TellaRel/bin/Debug && mono TellaRel.exe "$@"
