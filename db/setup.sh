#!/bin/bash
# Creates database odds and its user (the password the program's connection string names) in
# the local MariaDB, and loads the schema. Run as root, with MariaDB started.
set -e
cd "$(dirname "$0")"
mysql -e "CREATE DATABASE IF NOT EXISTS odds DEFAULT CHARSET utf8mb4;
CREATE USER IF NOT EXISTS 'odds'@'127.0.0.1' IDENTIFIED BY 'PASSWORD';
GRANT ALL PRIVILEGES ON odds.* TO 'odds'@'127.0.0.1';"
mysql odds < schema.sql
