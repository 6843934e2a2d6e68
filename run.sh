#!/usr/bin/env bash
# Builds the program if needed and starts it in a folder of its own (default ./run), with the
# stand-ins of stubs/: the registry value that Mono lacks and the PDF printer.
set -e
here=$(cd "$(dirname "$0")" && pwd)
dir=${1:-$here/run}
dotnet build "$here/src" -nologo -v q
bash "$here/stubs/printer.sh" || echo "printer stand-in not started: preview and print need a printer"
mkdir -p "$dir"
cp -n "$here/src/bin/Debug/net48/Config.bk" "$dir/"
cd "$dir"
MONO_REGISTRY_PATH="$here/stubs/registry" exec mono "$here/src/bin/Debug/net48/WindowsFormsApplication5.exe"
