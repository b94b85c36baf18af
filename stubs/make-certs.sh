#!/usr/bin/env bash
# Makes the test certificates, if missing, in stubs/certs (git-ignored): a stand-in CA, the
# taxpayer's certificate with key (CN CZ00000019, taxpayer.p12, password eet) and the EET
# service stand-in's certificate for pg.eet.cz and prod.eet.cz (service.p12, password eet).
# PKCS#12 files use the legacy algorithms, since Mono cannot open OpenSSL 3's default.
# Each CA gets its own name, so that Mono's trust store, which files CAs by name, takes a new one.
set -euo pipefail
dir="$(cd "$(dirname "$0")" && pwd)/certs"
[ -f "$dir/service.p12" ] && exit 0
mkdir -p "$dir"
cd "$dir"
legacy=(-certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -passout pass:eet)

openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=EET Stand-in CA $(openssl rand -hex 4)" \
  -keyout ca.key -out ca.crt 2>/dev/null

issue() { # name subject [extension]
  openssl req -newkey rsa:2048 -nodes -subj "$2" -keyout "$1.key" -out "$1.csr" 2>/dev/null
  printf '%s\n' "${3:-basicConstraints=CA:FALSE}" > "$1.ext"
  openssl x509 -req -in "$1.csr" -CA ca.crt -CAkey ca.key -CAcreateserial -days 3650 \
    -extfile "$1.ext" -out "$1.crt" 2>/dev/null
  openssl pkcs12 -export -inkey "$1.key" -in "$1.crt" -out "$1.p12" "${legacy[@]}"
}
issue taxpayer "/CN=CZ00000019"
issue service "/CN=pg.eet.cz" "subjectAltName=DNS:pg.eet.cz,DNS:prod.eet.cz"
