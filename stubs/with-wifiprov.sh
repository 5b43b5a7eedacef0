#!/usr/bin/env bash
# Runs the command it is given beside the provisioning service's stand-in (wifiprov/server.py),
# served over HTTPS on 127.0.0.1:8443 with a self-signed certificate for localhost that Mono trusts.
# Account: customer:wifi123; record: stubs/wifiprov/run/record.txt.
here=$(cd "$(dirname "$0")" && pwd)
run=$here/wifiprov/run
if [ ! -f "$run/cert.pem" ]; then
  mkdir -p "$run"
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
    -addext "subjectAltName=DNS:localhost,IP:127.0.0.1" -keyout "$run/key.pem" -out "$run/cert.pem" 2>/dev/null || exit 1
fi
# The second pass trusts a new certificate that the first dropped with an older one of the same name.
for pass in 1 2; do cert-sync --user "$run/cert.pem" >/dev/null || exit 1; done
python3 "$here/wifiprov/server.py" 8443 "$run/cert.pem" "$run/key.pem" customer:wifi123 "$run/record.txt" &
pid=$!
for i in $(seq 50); do (echo >/dev/tcp/127.0.0.1/8443) 2>/dev/null && break; sleep 0.2; done
kill -0 $pid || exit 1
export WIFIPROV_ADDRESS=https://localhost:8443/ws/wifiProv/ WIFIPROV_RECORD=$run/record.txt MONO_IOMAP=all
"$@"
rc=$?
kill $pid
exit $rc
