#!/usr/bin/env bash
# Runs a command against the EET service stand-in (stubs/EETService): makes the test
# certificates, trusts the stand-in CA for Mono, maps pg.eet.cz and prod.eet.cz to 127.0.0.1,
# starts the stand-in, runs the command with LANG=cs_CZ (ISO-8859-2, so that Encoding.Default
# carries every byte of a certificate string), stops the stand-in and returns the command's status.
set -euo pipefail
stubs="$(cd "$(dirname "$0")" && pwd)"
bash "$stubs/make-certs.sh"
cert-sync --quiet --user "$stubs/certs/ca.crt" >/dev/null
grep -q 'pg\.eet\.cz' /etc/hosts || echo '127.0.0.1 pg.eet.cz prod.eet.cz' >> /etc/hosts
if ! locale -a | grep -qx 'cs_CZ'; then
  grep -qx 'cs_CZ ISO-8859-2' /etc/locale.gen || echo 'cs_CZ ISO-8859-2' >> /etc/locale.gen
  locale-gen >/dev/null
fi

dotnet build "$stubs/EETService" -nologo -v q -o "$stubs/EETService/bin/run" >/dev/null
mono "$stubs/EETService/bin/run/EETService.exe" "$stubs/certs/service.p12" eet &
service=$!
trap 'kill $service 2>/dev/null || true' EXIT
for _ in $(seq 50); do
  grep -q ':01BB 00000000:0000 0A' /proc/net/tcp && break
  sleep 0.2
done

status=0
LANG=cs_CZ DOTNET_CLI_UI_LANGUAGE=en "$@" || status=$?
exit $status
