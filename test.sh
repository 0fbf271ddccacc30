#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, then runs every test under Xvfb. Starts the MQTT
# broker (mosquitto on 127.0.0.1:1883) when none listens, and stops only what it started.
set -euo pipefail
cd "$(dirname "$0")"
out=tests/ActivationSoftware.Tests/bin/Release/net48
dotnet build tests/ActivationSoftware.Tests -c Release -nologo -v q
dotnet build stubs/RemoteAgent -c Release -nologo -v q -o build/agent
gcc -shared -fPIC -O2 -o "$out/libPelrizoSAT.so" stubs/PelrizoSAT/pelrizosat.c
cp "$out/libPelrizoSAT.so" build/agent/

broker=""
if ! (exec 3<>/dev/tcp/127.0.0.1/1883) 2>/dev/null; then
    printf 'listener 1883 127.0.0.1\nallow_anonymous true\n' > build/mosquitto.conf
    /usr/sbin/mosquitto -c build/mosquitto.conf 2>build/mosquitto.log & broker=$!
    sleep 1
fi
trap '[ -z "$broker" ] || kill "$broker"' EXIT

export XDG_CONFIG_HOME="$(mktemp -d)" MONO_IOMAP=all REMOTE_AGENT="$PWD/build/agent/RemoteAgent.exe"
mkdir -p tests/results
xvfb-run -a mono "$out/xunit.console.exe" "$out/ActivationSoftware.Tests.dll" -noshadow -xml tests/results/results.xml
