#!/bin/bash
# Stand-in set-up, run as root (safe to run twice): points the site's fixed address at this machine
# and starts stubs/instagram/server.py there with the data file given, e.g.
#   bash stubs/setup.sh stubs/instagram/sample.json
# It adds www.instagram.com to /etc/hosts, makes a CA and a certificate for that name, trusts the CA
# in Chromium through its CACertificates policy, and makes the ordinary user that stubs/chromedriver
# runs Chromium as.
set -euo pipefail
data=$(realpath "$1")
server=$(dirname "$(realpath "$0")")/instagram/server.py
dir=/var/lib/parser-stub
mkdir -p "$dir" /etc/chromium/policies/managed
cd "$dir"

grep -q 'www\.instagram\.com' /etc/hosts || echo '127.0.0.1 www.instagram.com' >> /etc/hosts
id parser >/dev/null 2>&1 || useradd -m parser

if [ ! -f site.crt ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj '/CN=Parser stub CA' \
        -keyout ca.key -out ca.crt 2>/dev/null
    openssl req -newkey rsa:2048 -nodes -subj '/CN=www.instagram.com' -keyout site.key -out site.csr 2>/dev/null
    openssl x509 -req -in site.csr -CA ca.crt -CAkey ca.key -CAcreateserial -days 365 -out site.crt \
        -extfile <(echo 'subjectAltName=DNS:www.instagram.com') 2>/dev/null
fi
echo "{\"CACertificates\": [\"$(openssl x509 -in ca.crt -outform der | base64 -w0)\"]}" \
    > /etc/chromium/policies/managed/parser-stub.json

[ -f server.pid ] && kill "$(cat server.pid)" 2>/dev/null || true
nohup python3 "$server" "$data" site.crt site.key >server.log 2>&1 &
echo $! > server.pid
for i in $(seq 50); do
    (exec 3<>/dev/tcp/127.0.0.1/443) 2>/dev/null && exit 0
    sleep 0.2
done
echo "server did not start, see $dir/server.log" >&2
exit 1
