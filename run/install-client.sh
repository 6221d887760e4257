#!/usr/bin/env bash
# Writes the desktop client's configuration (norviNia.Studio.Main.exe.config) into a folder with the
# installer class ConfigECOS.ECOSInstaller (build/bin/norviNia.Utility.dll), run through Mono's csharp
# since Mono's installutil does not pass /key=value parameters, and prints what it wrote.
# Usage: bash run/install-client.sh FOLDER [SERVICE_ADDRESS [WEB_ADDRESS [CONSOLE_ADDRESS]]]
# (the addresses of the service, web and console servers; each defaults to 127.0.0.1).
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
[ -n "$1" ] || { echo "usage: $0 FOLDER [SERVICE_ADDRESS [WEB_ADDRESS [CONSOLE_ADDRESS]]]" >&2; exit 2; }
mkdir -p "$1"
dir=$(cd "$1" && pwd)
MONO_IOMAP=all csharp -r:"$top/build/bin/norviNia.Utility.dll" -r:System.Configuration.Install -r:System.Windows.Forms <<CS
var installer = new ConfigECOS.ECOSInstaller();
installer.Context = new System.Configuration.Install.InstallContext();
installer.Context.Parameters["path"] = "$dir";
installer.Context.Parameters["serviceip"] = "${2:-127.0.0.1}";
installer.Context.Parameters["norviniaip"] = "${3:-127.0.0.1}";
installer.Context.Parameters["consoleip"] = "${4:-127.0.0.1}";
installer.Install(new System.Collections.Hashtable());
CS
cat "$dir/norviNia.Studio.Main.exe.config"
