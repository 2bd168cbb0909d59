#!/bin/bash
# Builds and starts the site in the background, runs the tests against it, then stops it.
cd "$(dirname "$0")"
./run.sh & site=$!
for i in $(seq 120); do curl -sf -o /dev/null http://127.0.0.1:8080/ && break; sleep 1; done
dotnet test tests; status=$?
kill $site; wait $site
exit $status
