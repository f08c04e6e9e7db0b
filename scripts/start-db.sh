#!/usr/bin/env bash
# Starts a private MariaDB on 127.0.0.1:3306 (user root, empty password: the program's defaults)
# unless one already answers there, without strict mode (as the program's own bundled server ran).
# Data folder: $TM_DB_DIR, default ./.mariadb beside this script's project.
set -e
dir="${TM_DB_DIR:-$(cd "$(dirname "$0")/.." && pwd)/.mariadb}"
answers() { (exec 3<>/dev/tcp/127.0.0.1/3306) 2>/dev/null; }
if answers; then exit 0; fi
if [ ! -d "$dir/mysql" ]; then
    mkdir -p "$dir"
    mysql_install_db --user=root --datadir="$dir" --auth-root-authentication-method=normal >"$dir.install.log" 2>&1
fi
mariadbd --user=root --datadir="$dir" --socket="$dir/sock" --port=3306 --bind-address=127.0.0.1 --sql-mode= >"$dir.log" 2>&1 &
for i in $(seq 1 60); do answers && exit 0; sleep 1; done
echo "MariaDB did not start; see $dir.log" >&2
exit 1
