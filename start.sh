#!/bin/bash
# Starts tippcalc as a user would, against the local MariaDB and the stand-in in stubs/ (run as
# root): builds it, creates database odds with the stand-in's leagues, starts the stand-in on
# 127.0.0.1:8089, makes run/ the program's working folder (its settings pointed at the stand-in,
# default.xlsx, throwaway certificates) and runs the program there as user tippcalc, since
# Chromium refuses root, under Xvfb when there is no display. Arguments go to the program:
# bumm=ID, bamm=ID, debug=1.
set -e
cd "$(dirname "$0")"
dotnet build tippcalc/tippcalc.csproj
dotnet build stubs/standin/standin.csproj
service mariadb start
bash db/setup.sh
mysql odds < stubs/standin/odds.sql
id tippcalc >/dev/null 2>&1 || useradd -m tippcalc
rm -rf run
cp -r tippcalc/bin/Debug/net48 run
sed -i 's#https://identitysso-cert.betfair.com#http://127.0.0.1:8089#; s#https://identitysso.betfair.com#http://127.0.0.1:8089#;
  s#https://api.betfair.com#http://127.0.0.1:8089#; s#http://www.oddsportal.com#http://127.0.0.1:8089#' run/tippcalc.exe.config
bash stubs/certs.sh run
chown -R tippcalc run
mono stubs/standin/bin/Debug/net48/standin.exe 8089 &
trap "kill $!" EXIT
cd run
if [ -z "$DISPLAY" ]; then xvfb="xvfb-run -a"; fi
runuser -u tippcalc -- $xvfb mono tippcalc.exe "$@"
