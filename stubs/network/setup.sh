#!/usr/bin/env bash
# Stand-in for the network around the register API: the host names point at this machine, and a
# test certificate authority, trusted by the machine, signs the server stand-in's certificate.
# Run as root; safe to run again. Usage: setup.sh [CERT_DIR] (default: .run/certs in the repo).
set -euo pipefail
repo=$(cd "$(dirname "$0")/../.." && pwd)
dir=${1:-$repo/.run/certs}
hosts_line="127.0.0.1 hrapp.example feedback.hrapp.example"
trusted=/usr/local/share/ca-certificates/handelsregister-test-ca.crt

grep -qxF "$hosts_line" /etc/hosts || echo "$hosts_line" >> /etc/hosts

mkdir -p "$dir"
cd "$dir"
if [ ! -s ca.crt ] || [ ! -s server.key ] || ! openssl x509 -checkend 86400 -noout -in server.crt >/dev/null 2>&1; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=HandelsRegister Test CA" \
        -addext "basicConstraints=critical,CA:TRUE" -addext "keyUsage=critical,keyCertSign,cRLSign" \
        -keyout ca.key -out ca.crt 2>/dev/null
    openssl req -newkey rsa:2048 -nodes -subj "/CN=hrapp.example" -keyout server.key -out server.csr 2>/dev/null
    printf '%s\n' "subjectAltName=DNS:hrapp.example,DNS:feedback.hrapp.example" "basicConstraints=CA:FALSE" \
        "keyUsage=critical,digitalSignature,keyEncipherment" "extendedKeyUsage=serverAuth" > server.ext
    openssl x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -days 825 -extfile server.ext -out server.crt 2>/dev/null
    rm -f server.csr server.ext ca.srl
fi

if ! command -v update-ca-certificates >/dev/null; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq ca-certificates >/dev/null
fi
if ! cmp -s ca.crt "$trusted"; then
    mkdir -p "$(dirname "$trusted")"
    cp ca.crt "$trusted"
    update-ca-certificates >/dev/null 2>&1
fi
echo "network ready: certificates in $dir"
