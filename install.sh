#!/usr/bin/env bash
# Installs what building, starting and testing the programs need (Debian packages, as root).
# The .NET SDK builds (net48); Mono with its WinForms library and libgdiplus runs the programs;
# Xvfb gives them a screen (xdotool types into it in a test); gcc builds the stand-ins in stubs/; socat makes a serial port pair.
set -e
export DEBIAN_FRONTEND=noninteractive
apt-get update
apt-get install -y --no-install-recommends mono-devel libmono-system-windows-forms4.0-cil libgdiplus xvfb xauth gcc libc6-dev socat xdotool
