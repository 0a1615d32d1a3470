#!/bin/bash
# Makes the throwaway client certificates that tippcalc loads from its working folder ($1):
# user.pfx, client.pfx and client-2048.pfx, without a password (the stand-in ignores them).
set -e
cd "$1"
openssl req -x509 -newkey rsa:2048 -nodes -keyout cert.key -out cert.pem -days 30 -subj /CN=tippcalc 2>/dev/null
for f in user client client-2048; do
  openssl pkcs12 -export -legacy -in cert.pem -inkey cert.key -out $f.pfx -passout pass:
done
rm cert.key cert.pem
