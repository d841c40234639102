#!/bin/bash
# Builds the launcher, then runs it under mono against the stand-in suite in temporary folders, a test a job.
cd "$(dirname "$0")/.." && dotnet build src -nologo -v q || exit 1
exe=$PWD/src/bin/Debug/net48/FirmwareFlashLauncher.exe
export MONO_IOMAP=all
pass=0 fail=0

setup() {  # a new registry and suite, and the launcher beside the files named
  t=$(mktemp -d) fw=$t/suite/Firmware
  export MONO_REGISTRY_PATH=$t/reg
  stubs/suite.sh $t/suite >/dev/null
  mkdir $t/run && cp $exe $t/run
  for f; do echo "$f $t" > $t/run/$f; done
}
launch() { (cd $t/run && timeout 10 mono FirmwareFlashLauncher.exe "$@"); }

test_flash() {
  setup mfp.rbn UpdaterCommands.xml
  [ "$(launch)" = "updater started" ] && cmp -s $t/run/mfp.rbn $fw/mfp.rbn && cmp -s $t/run/UpdaterCommands.xml $fw/UpdaterCommands.xml || return 1
  setup mfp.rbn
  [ "$(launch)" = "updater started" ] && cmp -s $t/run/mfp.rbn $fw/mfp.rbn && [ ! -e $fw/UpdaterCommands.xml ]
}
test_model_folder() {
  setup mfp.rbn UpdaterCommands.xml
  mkdir $fw/A $fw/B && echo old > $fw/A/mfp.rbn
  [ "$(launch A)" = "updater started" ] && cmp -s $t/run/mfp.rbn $fw/A/mfp.rbn && [ ! -e $fw/mfp.rbn ] && [ -e $fw/UpdaterCommands.xml ] || return 1
  [ "$(launch B)" = "updater started" ] && cmp -s $t/run/mfp.rbn $fw/mfp.rbn && [ ! -e $fw/B/mfp.rbn ]
}
test_64_bit_install() {
  setup mfp.rbn
  mkdir $t/reg/LocalMachine/software/wow6432node && mv $t/reg/LocalMachine/software/velneto $_
  [ "$(launch)" = "updater started" ] && cmp -s $t/run/mfp.rbn $fw/mfp.rbn
}
test_not_installed() {
  setup mfp.rbn UpdaterCommands.xml
  rm -r $t/reg
  out=$(launch) && [ -z "$out" ] && [ -z "$(ls $fw | grep -v Updater.exe)" ]
}
test_error_box() {
  setup UpdaterCommands.xml
  out=$(cd $t/run && xvfb-run -a timeout 10 mono FirmwareFlashLauncher.exe)
  [ $? = 124 ] && [ -z "$out" ] && [ -z "$(ls $fw | grep -v Updater.exe)" ]
}

for name in $(compgen -A function test_); do
  if $name; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAILED: $name"; fi
done
echo "$pass passed, $fail failed"
[ $fail = 0 ]
