#!/bin/bash
# Stand-in for the Windows CE board: writes the registry values that FileCopy and EasyTouch read
# (Mono keeps HKLM under /etc/mono/registry, HKCU under ~/.mono/registry) and makes the folders
# /Harddisk (the USB stick) and /Flashdisk (the flash disk), which MONO_IOMAP=all maps the code's
# \Harddisk and \Flashdisk\ to.
# Usage: bash stubs/device.sh [unit type, decimal, default 77 = 06_10_MINI] [LCID, hex, default 0409] [nostick]
set -e
type=${1:-77} lang=$((16#${2:-0409}))
hklm=/etc/mono/registry/LocalMachine hkcu=$HOME/.mono/registry/CurrentUser
value() { # folder name type data
  mkdir -p "$1"
  printf '<values>\n<value name="%s"\ntype="%s">%s</value>\n</values>\n' "$2" "$3" "$4" > "$1/values.xml"
}
value $hklm/ident ModulType string Trizeps-6
value $hkcu/mui CurLang int $lang
value $hklm/nls/overrides LCID int $lang
value $hklm/software/nortevia/easytouch/unit Type int $type
if [ "$3" = nostick ]; then
  rm -rf $hklm/drivers/active/05
else
  value $hklm/drivers/active/05 Key string 'Drivers\USB\ClientDrivers\Mass_Storage_Class\6'
  mkdir -p /Harddisk
fi
mkdir -p /Flashdisk
echo "device: Trizeps-6, unit type $type, LCID $lang, USB stick: $([ "$3" = nostick ] && echo no || echo yes)"
