#!/usr/bin/env bash
# Installs MariaDB (Debian's mariadb-server) where it is missing, starts it on 127.0.0.1:3306 when it
# is not running, and creates the database and user `datacapture` that src/App.config names.
set -eu
if ! command -v mariadbd >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
if ! mariadb-admin ping >/dev/null 2>&1; then
    mkdir -p /run/mysqld
    chown mysql:mysql /run/mysqld
    (mysqld_safe --bind-address=127.0.0.1 --port=3306 >/dev/null 2>&1 &)
    for i in $(seq 1 60); do
        mariadb-admin ping >/dev/null 2>&1 && break
        sleep 1
    done
fi
mariadb <<'SQL'
CREATE DATABASE IF NOT EXISTS datacapture CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'datacapture'@'127.0.0.1' IDENTIFIED BY 'datacapture';
CREATE USER IF NOT EXISTS 'datacapture'@'localhost' IDENTIFIED BY 'datacapture';
GRANT ALL PRIVILEGES ON datacapture.* TO 'datacapture'@'127.0.0.1';
GRANT ALL PRIVILEGES ON datacapture.* TO 'datacapture'@'localhost';
FLUSH PRIVILEGES;
SQL
echo "MariaDB is running on 127.0.0.1:3306 with database and user datacapture"
