#!/usr/bin/env bash
# The start command, with the stand-ins (not part of the program): builds, lays out scratch/app with
# Updater and the launcher stand-in at 1.1.0, puts oml.json naming 2.0.0 and 2.0.0.zip (the launcher
# stand-in at 2.0.0 and docs/readme.txt) under scratch/server, serves it with the update-server stand-in
# on 127.0.0.1:$PORT (8765), and runs Updater in scratch/app with that server as its HTTP proxy.
set -euo pipefail
cd "$(dirname "$0")/.."
port=${PORT:-8765}
rm -rf scratch && mkdir -p scratch/server/files/launcher scratch/new/docs
dotnet build src -v q -o scratch/app
dotnet build stubs/UpdateServer -v q -o scratch/server-bin
dotnet build stubs/OriginsLauncher -v q -p:Version=2.0.0 -o scratch/new
dotnet build stubs/OriginsLauncher -v q -p:Version=1.1.0 -o scratch/app
echo '{"LauncherVersion":"2.0.0"}' > scratch/server/files/launcher/oml.json
echo "Launcher 2.0.0" > scratch/new/docs/readme.txt
(cd scratch/new && python3 -m zipfile -c ../server/files/launcher/2.0.0.zip OriginsLauncher.exe docs)
mono scratch/server-bin/UpdateServer.exe scratch/server "$port" &
trap 'kill $!' EXIT
sleep 1
cd scratch/app && http_proxy="http://127.0.0.1:$port" mono Updater.exe
