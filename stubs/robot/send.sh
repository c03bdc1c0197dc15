#!/usr/bin/env bash
# Stand-in for the robot controller: sends one message file to the service's receive port on
# 127.0.0.1 over one TCP connection, then closes it, which ends the message.
# Usage: bash stubs/robot/send.sh MESSAGE_FILE [PORT]   (PORT defaults to receivePort of src/App.config)
set -eu
here=$(cd "$(dirname "$0")" && pwd)
port=${2:-$(sed -n 's/.*key="receivePort" value="\([0-9]*\)".*/\1/p' "$here/../../src/App.config")}
exec 3<>"/dev/tcp/127.0.0.1/$port"
cat "$1" >&3
exec 3>&-
echo "sent $1 to 127.0.0.1:$port"
