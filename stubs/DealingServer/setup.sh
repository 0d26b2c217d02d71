#!/usr/bin/env bash
# Stand-in dealing server's setup, idempotent: makes a test CA and a certificate for the
# environments' host names (into certs/, which git ignores), and adds the CA to the system trust
# store, which Debian's ca-certificates-mono copies into Mono's (a CA of each checkout has a name of its
# own, as that copy keeps the first certificate of a name).
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p certs
if [ ! -f certs/server.pfx ]; then
  (
    cd certs
    openssl req -x509 -newkey rsa:2048 -nodes -keyout ca.key -out ca.crt -days 3650 -subj "/CN=Dealing stand-in test CA $(date +%s)-$RANDOM" 2>/dev/null
    openssl req -newkey rsa:2048 -nodes -keyout server.key -out server.csr -subj "/CN=broker.example" 2>/dev/null
    printf '%s\n' "subjectAltName=DNS:*.broker.example,DNS:*.corp.example,DNS:www.markets.example" \
      "basicConstraints=CA:FALSE" "extendedKeyUsage=serverAuth" > server.ext
    openssl x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -out server.crt -days 825 -extfile server.ext 2>/dev/null
    openssl pkcs12 -export -out server.pfx -inkey server.key -in server.crt -passout pass:dealing \
      -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
  )
fi
if ! cmp -s certs/ca.crt /usr/local/share/ca-certificates/dealing-stand-in-ca.crt; then
  cp certs/ca.crt /usr/local/share/ca-certificates/dealing-stand-in-ca.crt
  update-ca-certificates >/dev/null 2>&1
fi
