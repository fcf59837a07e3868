#!/usr/bin/env bash
# Stand-in for the suite's installer: writes the settings that it would write (BaseFolder) and puts
# the files that the programs load from there, pointing at this checkout's build output, and
# registers the suite's service and the framework's (its host stand-in) with the service manager.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
base="$(cd "$here/../.." && pwd)/build"
mkdir -p "$base/obdaNo/Image"
cp "$here/obdaNo.ico" "$base/obdaNo/obdaNo.ico"
cp "$here/obdaNo.ico" "$base/obdaNo/Image/obdaNo.ico"
key='HKEY_LOCAL_MACHINE\SOFTWARE\alririo\Empowering Technology 3.0\Framework'
services='HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services'
csharp -e "Microsoft.Win32.Registry.SetValue(@\"$key\", \"BaseFolder\", @\"$base\");
Microsoft.Win32.Registry.SetValue(@\"$key\Plugins\obdaNo\", \"BaseFolder\", @\"$base\");
Microsoft.Win32.Registry.SetValue(@\"$services\obdaNoService\", \"ImagePath\", @\"$base/obdaNoServ.exe\");
Microsoft.Win32.Registry.SetValue(@\"$services\Empowering Technology Service\", \"ImagePath\", @\"$base/PluginHost.exe\");"
echo "BaseFolder: $base"
