#!/usr/bin/env bash
# Builds ScanWatcher and starts it on this machine, with the stand-ins of stubs/ (see README.md).
set -e
cd "$(dirname "$0")"
top=$PWD
bin=$top/src/bin/Debug/net48

dotnet build src/ScanWatcher.csproj -nologo -v q
dotnet build stubs/setup/Setup.csproj -nologo -v q
cp stubs/ScanWatcher.exe.config "$bin/ScanWatcher.exe.config"

mkdir -p run
if [ ! -f run/PractPro.db ]; then
    python3 -c 'import sqlite3, sys; c = sqlite3.connect(sys.argv[1]); c.executescript(open(sys.argv[2]).read() + open(sys.argv[3]).read()); c.commit()' \
        run/PractPro.db src/schema.sql stubs/sample-data.sql
fi

# First start: the registry values point at a working copy of the sample scans and a sample user.
if [ ! -d run/scans ]; then
    cp -r stubs/scans run/scans
    key="$HOME/.mono/registry/CurrentUser/software/zenredex/zenredex scan watcher"
    mkdir -p "$key"
    echo "<values><value name=\"ScannerFolderPath\" type=\"string\">$top/run/scans</value><value name=\"ScannerUser\" type=\"string\">anne</value></values>" > "$key/values.xml"
fi

# The update server's stand-in, at the DownloadURL of stubs/ScanWatcher.exe.config: it serves the program's
# own version, so that a plain start offers no update, and the setup's stand-in.
mkdir -p run/update
sed -n 's#.*<Version>\(.*\)\.[0-9]*</Version>.*#\1#p' src/ScanWatcher.csproj > run/update/version_sc
cp stubs/setup/bin/Debug/net48/Setup.exe run/update/eXpd8ScanWatcherActive.exe
python3 -m http.server 8765 --bind 127.0.0.1 --directory run/update > /dev/null 2>&1 &
server=$!
trap 'kill $server' EXIT

cd run
export MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then
    mono "$bin/ScanWatcher.exe"
else
    xvfb-run -a mono "$bin/ScanWatcher.exe"
fi
