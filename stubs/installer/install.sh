#!/usr/bin/env bash
# Stand-in for the suite's installer: writes the settings that it would write (BaseFolder) and puts
# the files that the programs load from there, pointing at this checkout's build output.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
base="$(cd "$here/../.." && pwd)/build"
mkdir -p "$base/obdaNo/Image"
cp "$here/obdaNo.ico" "$base/obdaNo/obdaNo.ico"
cp "$here/obdaNo.ico" "$base/obdaNo/Image/obdaNo.ico"
key='HKEY_LOCAL_MACHINE\SOFTWARE\alririo\Empowering Technology 3.0\Framework'
csharp -e "Microsoft.Win32.Registry.SetValue(@\"$key\", \"BaseFolder\", @\"$base\");
Microsoft.Win32.Registry.SetValue(@\"$key\Plugins\obdaNo\", \"BaseFolder\", @\"$base\");"
echo "BaseFolder: $base"
