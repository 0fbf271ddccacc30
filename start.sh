#!/usr/bin/env bash
# Builds and starts ActivationSoftware with what it needs from stubs/: the device stand-in beside the
# exe, the MQTT broker (mosquitto on 127.0.0.1:1883, started when none listens) and a remote SAT
# agent stand-in (network ASNetwork17, name SAT-REMOTO; AGENT_NETWORK and AGENT_NAME change them).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build stubs/RemoteAgent -c Release -nologo -v q -o build
gcc -shared -fPIC -O2 -o build/libPelrizoSAT.so stubs/PelrizoSAT/pelrizosat.c

pids=""
if ! (exec 3<>/dev/tcp/127.0.0.1/1883) 2>/dev/null; then
    printf 'listener 1883 127.0.0.1\nallow_anonymous true\n' > build/mosquitto.conf
    /usr/sbin/mosquitto -c build/mosquitto.conf 2>build/mosquitto.log & pids="$!"
    sleep 1
fi
mono build/RemoteAgent.exe "${AGENT_NETWORK:-ASNetwork17}" "${AGENT_NAME:-SAT-REMOTO}" & pids="$pids $!"
trap 'kill $pids 2>/dev/null' EXIT

cd build
MONO_IOMAP=all MONO_WINFORMS_XIM_STYLE=disabled mono ActivationSoftware.exe
