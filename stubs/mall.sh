#!/usr/bin/env bash
# Sets up the stand-ins and (re)starts the mall stand-in; the README's test and start commands
# begin with it. It adds the mall's host names to /etc/hosts (once), makes a CA and a server
# certificate for them with openssl and adds the CA to Mono's trust (cert-sync --user), builds the
# kernel32 stand-in (kernel32.c) into .run/libkernel32.so, and starts stubs/Mall on 127.0.0.1:80
# and :443, waiting until it answers.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
run="$here/.run"
mkdir -p "$run"

hosts="store.example store-v3.example wxd.example test-store.example test-store-v3.example test-wxd.example self-service.example"
grep -q "self-service.example" /etc/hosts || echo "127.0.0.1 $hosts" >> /etc/hosts

if [ ! -f "$run/server.pfx" ]; then
    # Mono's TLS finds a CA by its name, so each CA made here gets a name of its own.
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=Mall stand-in CA $(date +%s%N)" \
        -keyout "$run/ca.key" -out "$run/ca.pem" 2>/dev/null
    openssl req -newkey rsa:2048 -nodes -subj "/CN=store.example" \
        -keyout "$run/server.key" -out "$run/server.csr" 2>/dev/null
    printf 'subjectAltName=%s\n' "$(printf 'DNS:%s,' $hosts | sed 's/,$//')" > "$run/server.ext"
    openssl x509 -req -days 3650 -in "$run/server.csr" -CA "$run/ca.pem" -CAkey "$run/ca.key" \
        -CAcreateserial -extfile "$run/server.ext" -out "$run/server.pem" 2>/dev/null
    openssl pkcs12 -export -passout pass: -inkey "$run/server.key" -in "$run/server.pem" -out "$run/server.pfx"
fi
cert-sync --quiet --user "$run/ca.pem"

gcc -shared -fPIC -O2 -o "$run/libkernel32.so" "$here/kernel32.c"

# A restart stops whichever checkout's mall stand-in holds the ports.
if pkill -f "stubs/.run/mall/Mall.dll"; then
    sleep 1
fi
dotnet build "$here/Mall/Mall.csproj" -c Release -nologo -v q -o "$run/mall" > "$run/build.log" || { cat "$run/build.log"; exit 1; }
setsid dotnet "$run/mall/Mall.dll" --cert "$run/server.pfx" > "$run/mall.log" 2>&1 < /dev/null &
for _ in $(seq 1 60); do
    if curl -sf --cacert "$run/ca.pem" https://store-v3.example/_stub/state > /dev/null; then
        echo "mall stand-in: up"
        exit 0
    fi
    sleep 0.5
done
cat "$run/mall.log"
echo "mall stand-in: did not start" >&2
exit 1
