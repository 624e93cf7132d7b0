#!/bin/bash
# Installs and starts the MongoDB stand-in in the background, then waits until it listens.
cd "$(dirname "$0")"
[ -d node_modules ] || npm ci --no-audit --no-fund
node server.js > mongo.log 2>&1 &
for i in $(seq 1 50); do
  (echo > /dev/tcp/127.0.0.1/27017) 2>/dev/null && exit 0
  sleep 0.2
done
echo "mongo stand-in did not start" >&2; cat mongo.log >&2; exit 1
