#!/usr/bin/env bash
# Installs what the build, the tests and the example need, starts PostgreSQL and creates the
# role and database they use on localhost. Running it again does no harm.
set -euo pipefail

packages="mono-devel libmono-system-web4.0-cil libmono-system-web-services4.0-cil
  libmono-system-web-applicationservices4.0-cil libmono-system-windows-forms4.0-cil
  postgresql xvfb xauth"
missing=$(dpkg-query -W -f='${Status}\n' $packages 2>&1 | grep -vc "install ok installed" || true)
if [ "$missing" != 0 ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update
  apt-get install -y --no-install-recommends $packages
fi

# PostgreSQL: start the cluster if it is not up yet.
if ! pg_isready -q -h localhost; then
  if command -v pg_ctlcluster >/dev/null && [ -n "$(pg_lsclusters -h 2>/dev/null)" ]; then
    read -r version cluster _ < <(pg_lsclusters -h | head -n 1)
    pg_ctlcluster "$version" "$cluster" start
  else
    service postgresql start
  fi
  for _ in $(seq 30); do pg_isready -q -h localhost && break; sleep 1; done
fi

# The role and the database that tests/ and example/ connect to.
as_postgres() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qtA -c "$1"; }
if [ "$(as_postgres "SELECT 1 FROM pg_roles WHERE rolname = 'alveza'")" != 1 ]; then
  as_postgres "CREATE ROLE alveza LOGIN PASSWORD 'alveza'"
fi
if [ "$(as_postgres "SELECT 1 FROM pg_database WHERE datname = 'alveza'")" != 1 ]; then
  as_postgres "CREATE DATABASE alveza OWNER alveza"
fi
echo "setup: mono $(mono --version | head -n 1 | awk '{print $5}'), PostgreSQL on localhost with database alveza"
