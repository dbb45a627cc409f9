#!/usr/bin/env bash
# Stand-in for the serial cable between the till and the program: a pair of pseudo-terminals
# joined by Debian's socat, the program's end linked as /dev/<name> (default ttyUSB0, a name
# Mono's SerialPort lists; making it needs root), the till's end as run/till-<name>. The modem
# lines that a pseudo-terminal lacks are answered in the program by libserialpty.so, which
# start.sh preloads. Runs until stopped.
#   usage: stubs/serial/cable.sh [name]
set -euo pipefail
cd "$(dirname "$0")/../.."
name=${1:-ttyUSB0}
mkdir -p run
echo "Serial cable: the program's port /dev/$name, the till's end $PWD/run/till-$name"
exec socat PTY,link="/dev/$name",rawer PTY,link="$PWD/run/till-$name",rawer
