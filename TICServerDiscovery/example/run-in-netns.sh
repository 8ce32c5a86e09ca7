#!/usr/bin/env bash
# Runs TICFind inside a network namespace of its own (root needed; no traffic leaves it): the stand-in TIC server
# announces two good endpoints and one with malformed JSON, and TICFind prints what TICServiceFinder.Find found.
# Build first: dotnet build TICServerDiscovery/example/TICFind.csproj; dotnet build stubs/TICServer/TICServer.csproj
set -euo pipefail
cd "$(dirname "$0")/../.."
ns=ticdisc-$$ server=
ip netns add "$ns"
cleanup() { set +e; [ -n "$server" ] && kill "$server" && wait "$server" 2>/dev/null; ip netns del "$ns"; }
trap cleanup EXIT
ip -n "$ns" link set lo up
ip -n "$ns" link set lo multicast on
ip -n "$ns" route add 224.0.0.0/4 dev lo
ip netns exec "$ns" mono stubs/TICServer/bin/Debug/TICServer.exe \
  '{"tic1":{"schema":"http","host":"tic1.example.com","port":"8080","local_path":"/tic"}}' \
  '{"tic2":{"schema":"https","host":"tic2.example.com","port":"8443","local_path":"/tic/api"}}' \
  '{"tic3":{"schema" "http"}}' &
server=$!
sleep 2
ip netns exec "$ns" mono TICServerDiscovery/example/bin/Debug/TICFind.exe
