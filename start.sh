#!/usr/bin/env bash
# Builds the installer, starts the stand-ins it needs on loopback and opens the wizard with Mono.
# Options are passed on to the installer, for example: ./start.sh --report-level=2
set -e
cd "$(dirname "$0")"
root="$PWD"
dotnet build Installer.slnx -nologo -v q >/dev/null

# The emulated Windows host; its folder is also the working directory, where C:\... paths land.
export HOST_STANDIN_DIR="${HOST_STANDIN_DIR:-$root/.host}"
[ -d "$HOST_STANDIN_DIR" ] || cp -r stubs/host "$HOST_STANDIN_DIR"
# The stand-ins of stubs/bin come first on PATH; the real shutdown must never be reached.
[ -x stubs/bin/shutdown ] || { echo "stubs/bin/shutdown is missing" >&2; exit 1; }
export PATH="$root/stubs/bin:$PATH"
# Web requests other than to loopback (such as the public IP lookup) go to a closed loopback proxy.
export http_proxy=http://127.0.0.1:9 no_proxy=127.0.0.1,localhost
export LICENSE_SERVICE_URL="${LICENSE_SERVICE_URL:-http://127.0.0.1:8089/LicenseRequests.asmx}"

# SQL Server stand-in: the default instance on 1433 and the named instance SQLEXPRESS through the
# SQL Server Browser on UDP 1434, with the login sa / Secret123. It ends with the wizard.
mono stubs/SqlServer/bin/Debug/net48/SqlServerStandIn.exe --port 1433 --instance SQLEXPRESS \
  --data "$HOST_STANDIN_DIR/sql" --login "${SQL_LOGIN:-sa:Secret123}" --parent $$ &

# Licence web service stand-in: refuses every licence, records reported events in events.tsv.
mono stubs/LicenseService/bin/Debug/net48/LicenseServiceStandIn.exe --port 8089 \
  --latest-version "${LICENSE_LATEST_VERSION:-23}" --events "$HOST_STANDIN_DIR/events.tsv" --parent $$ &

cd "$HOST_STANDIN_DIR"
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a -s "-screen 0 1024x768x24" mono "$root/src/bin/Debug/net48/ServerInstaller.exe" "$@"
fi
exec mono "$root/src/bin/Debug/net48/ServerInstaller.exe" "$@"
