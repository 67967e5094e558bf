#!/usr/bin/env bash
# Runs the built example against the stand-in web service: bash example/run.sh TEXT FROM TO
set -u
cd "$(dirname "$0")/.."
python3 stubs/translate_service.py --key example-key &
stub=$!
trap 'kill $stub' EXIT
sleep 1
http_proxy=http://127.0.0.1:8765 mono example/bin/Debug/net48/Example.exe "$@"
