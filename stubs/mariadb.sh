#!/usr/bin/env bash
# Starts MariaDB, which stands in here for SQL Server: installs Debian's mariadb-server where it
# is missing, starts it, creates afresh the database and user of the connection string in the
# App.config files, and loads the schema and the test procedures. It can run again and again.
set -euo pipefail
cd "$(dirname "$0")/.."
if ! command -v mariadbd >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
mariadb-admin ping >/dev/null 2>&1 || service mariadb start
mariadb <<'SQL'
DROP DATABASE IF EXISTS PelneLiaSecurity;
CREATE DATABASE PelneLiaSecurity;
CREATE OR REPLACE USER 'pelnelia'@'localhost' IDENTIFIED BY 'pelnelia';
GRANT ALL ON PelneLiaSecurity.* TO 'pelnelia'@'localhost';
SQL
mariadb PelneLiaSecurity < src/Sql/Schema.sql
mariadb PelneLiaSecurity < tests/PelneLia.Security.Data.UnitTests/TestData.sql
