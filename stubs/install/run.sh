#!/usr/bin/env bash
# Starts the management program on this machine as an installed copy would run: installs
# (stubs/install), starts the stand-in for the vendor's web services on 127.0.0.1, points
# Management.exe.config at it, and runs the program on the current display.
#   usage: bash stubs/install/run.sh [PORT]   (build first: dotnet build Flexcrypt.sln)
set -eu
cd "$(dirname "$0")/../.."
port=${1:-8787}
[ $# -gt 0 ] && shift
export MONO_IOMAP=all
mono build/Install.exe build
mono build/WebServices.exe "$port" build/webservices-record.txt 100 "Flexcrypt is up to date" &
server=$!
trap 'kill $server 2>/dev/null || true' EXIT
sed -i -E "s#http://127\.0\.0\.1:[0-9]+/#http://127.0.0.1:$port/#" build/Management.exe.config
mono build/Management.exe "$@"
