#!/bin/sh
# Stand-in for the installed software suite, which can't be had here: given a folder, it makes
# Center and Firmware in it, writes InstallDir under the key that the launcher reads into the
# registry at $MONO_REGISTRY_PATH, and compiles the stand-in updater into Firmware.
set -e
mkdir -p "$1/Center" "$1/Firmware"
dir=$(cd "$1" && pwd)
key="$MONO_REGISTRY_PATH/LocalMachine/software/velneto/velneto aio software"
mkdir -p "$key"
printf '<values>\n<value name="InstallDir" type="string">%s/Center\\</value>\n</values>\n' "$dir" > "$key/values.xml"
mcs -out:"$dir/Firmware/VelnetoAiOUpdater.exe" "$(dirname "$0")/Updater.cs"
