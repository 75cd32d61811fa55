#!/usr/bin/env bash
# Installs the virtual serial port driver stand-in (stubs/VSPortLib) where BralaDor looks for
# the driver: VSPort.dll in "<ProgramFiles(x86)>/FenleTec Telemetry/FenleTec Virtual Serial Port"
# and the ActiveX registration under HKEY_CLASSES_ROOT in Mono's machine registry.
# Usage:  bash stubs/install-vsport.sh path/to/VSPortLib.dll
# Folder: $PROGRAMFILES_X86 (default "/opt/Program Files (x86)"); registry: $MONO_REGISTRY_PATH
# (default /etc/mono/registry). Run the program with the same folder as its ProgramFiles(x86):
#   env "ProgramFiles(x86)=/opt/Program Files (x86)" MONO_IOMAP=all mono BralaDor.exe
set -euo pipefail
dll=${1:?usage: $0 path/to/VSPortLib.dll}
pf86=${PROGRAMFILES_X86:-/opt/Program Files (x86)}
reg=${MONO_REGISTRY_PATH:-/etc/mono/registry}/ClassesRoot
dir="$pf86/FenleTec Telemetry/FenleTec Virtual Serial Port"
clsid='{442b36a7-eb39-4ab1-a9e0-428840d1f545}'
typelib='{fc347a16-5b8b-4b87-b354-92ba79d9d0fb}'
mkdir -p "$dir"
cp "$dll" "$dir/VSPort.dll"

# key 'Key\Path' 'name=value'... writes the key's values (an empty name is the default value)
# in Mono's layout: one lower-case folder per key, its values in values.xml.
key() {
    local d="$reg/$(printf '%s' "$1" | tr 'A-Z\\' 'a-z/')" nv
    shift
    mkdir -p "$d"
    {
        echo '<values>'
        for nv in "$@"; do
            printf '<value name="%s"\ntype="string">%s</value>\n' "${nv%%=*}" "${nv#*=}"
        done
        echo '</values>'
    } > "$d/values.xml"
}

key 'VSPort.VSPortAx' '=VSPortAx Class'
key 'VSPort.VSPortAx\CLSID' "=$clsid"
key 'VSPort.VSPortAx\CurVer' '=VSPort.VSPortAx.1'
key 'VSPort.VSPortAx.1' '=VSPortAx Class'
key 'VSPort.VSPortAx.1\CLSID' "=$clsid"
for root in 'CLSID' 'WOW6432Node\CLSID'; do
    key "$root\\$clsid" '=VSPortAx Class' "AppID=$clsid"
    key "$root\\$clsid\\InprocServer32" "=$dir/VSPort.dll"
    key "$root\\$clsid\\ProgID" '=VSPort.VSPortAx.1'
    key "$root\\$clsid\\TypeLib" "=$typelib"
    key "$root\\$clsid\\Version" '=10.0'
    key "$root\\$clsid\\VersionIndependentProgID" '=VSPort.VSPortAx'
done
echo "Installed $dir/VSPort.dll and its registration in $reg"
