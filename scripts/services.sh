#!/usr/bin/env bash
# Installs and starts what the code needs on this machine: MariaDB with the schema of db/, the
# SQL Server stand-in (stubs/SqlServer) in front of it, and an FTP server. Safe to run again.
set -euo pipefail
cd "$(dirname "$0")/.."

PACKAGES="mono-devel mariadb-server python3-pyftpdlib mono-xsp4"
if ! dpkg -s $PACKAGES >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $PACKAGES >/dev/null
fi

# MariaDB; --reset (the test command) starts from empty databases
if ! mysqladmin ping --silent >/dev/null 2>&1; then
  (service mariadb start || (mysqld_safe >/dev/null 2>&1 &)) >/dev/null 2>&1
  for i in $(seq 1 30); do mysqladmin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi
if [ "${1:-}" = "--reset" ]; then
  mysql -uroot -e "DROP DATABASE IF EXISTS sytavex; DROP DATABASE IF EXISTS sytavex_site; DROP DATABASE IF EXISTS sytavex_bbs"
fi
mysql -uroot <<'SQL'
CREATE USER IF NOT EXISTS 'sytavex'@'127.0.0.1' IDENTIFIED BY 'sytavex';
CREATE USER IF NOT EXISTS 'sytavex'@'localhost' IDENTIFIED BY 'sytavex';
GRANT ALL PRIVILEGES ON *.* TO 'sytavex'@'127.0.0.1';
GRANT ALL PRIVILEGES ON *.* TO 'sytavex'@'localhost';
CREATE DATABASE IF NOT EXISTS sytavex CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS sytavex_site CHARACTER SET utf8mb4;
CREATE DATABASE IF NOT EXISTS sytavex_bbs CHARACTER SET utf8mb4;
SQL
# sytavex: the host site (CMS and transfer tasks); sytavex_site: a sub-site's own database, made by
# the same scripts; sytavex_bbs: the forum's database (db/bbs).
for f in db/*.sql; do
  mysql -uroot sytavex < "$f"
  mysql -uroot sytavex_site < "$f"
done
for f in db/bbs/*.sql; do
  if [ -e "$f" ]; then mysql -uroot sytavex_bbs < "$f"; fi
done

# SQL Server stand-in on 127.0.0.1:14330
dotnet build stubs/SqlServer/SqlServer.csproj -v q -nologo >/dev/null
pkill -f 'SqlServer/bin/Debug/net48/SqlServer.exe' || true
nohup mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe 14330 >/tmp/sqlserver-standin.log 2>&1 &
for i in $(seq 1 30); do (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null && break; sleep 1; done

# FTP server on 127.0.0.1:2121, user sytavex, folder /tmp/sytavex-ftp
mkdir -p /tmp/sytavex-ftp
pkill -f 'pyftpdlib -i 127.0.0.1 -p 2121' || true
nohup /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 2121 -u sytavex -P sytavex -d /tmp/sytavex-ftp -w >/tmp/ftp.log 2>&1 &
for i in $(seq 1 30); do (exec 3<>/dev/tcp/127.0.0.1/2121) 2>/dev/null && break; sleep 1; done
