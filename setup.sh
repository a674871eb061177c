#!/usr/bin/env bash
# Installs what the screen needs, starts MariaDB and Xvfb (display :99) when they are not running,
# and creates the databases oedc (the program's) and oedc_test (the tests') with db/schema.sql.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v mysqld_safe >/dev/null || ! command -v Xvfb >/dev/null \
    || ! odbcinst -q -d -n "MariaDB Unicode" >/dev/null 2>&1; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete xvfb mariadb-server odbc-mariadb unixodbc
fi
if ! mariadb -e "select 1" >/dev/null 2>&1; then
  mkdir -p /run/mysqld; chown mysql:mysql /run/mysqld
  (mysqld_safe >/dev/null 2>&1 &)
  for i in $(seq 30); do mariadb -e "select 1" >/dev/null 2>&1 && break; sleep 1; done
fi
if ! pgrep -f "Xvfb :99" >/dev/null; then
  rm -f /tmp/.X99-lock /tmp/.X11-unix/X99
  (Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &)
  for i in $(seq 30); do [ -e /tmp/.X11-unix/X99 ] && break; sleep 1; done
fi
for db in oedc oedc_test; do
  mariadb -e "create database if not exists $db; create user if not exists 'oedc'@'localhost' identified by 'oedc'; grant all on $db.* to 'oedc'@'localhost';"
  mariadb "$db" < db/schema.sql
done
