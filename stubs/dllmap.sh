#!/usr/bin/env bash
# Prints the dllmap for System.Data.SQLite.dll ($1): each hashed entry name of SQLite.Interop.dll to its method's
# name in the stand-in native half, libSQLite.Interop.so beside it (sqlite_interop.c). A hashed name that several
# methods share is the first one's (sqlite3_bind_int, not sqlite3_bind_uint); sqlite3_config_* are sqlite3_config.
lib=$(cd "$(dirname "$1")" && pwd)/libSQLite.Interop.so
echo "<configuration><dllmap dll=\"SQLite.Interop.dll\" target=\"$lib\">"
monodis --implmap "$1" | sed -nE 's/.*::([a-z0-9_]+)\(.* \((SI[0-9a-f]+) SQLite\.Interop\.dll\)$/\1 \2/p' |
  sed -E 's/^(sqlite3_(db_)?config)_[a-z0-9_]+ /\1 /' |
  awk -v lib="$lib" '!seen[$2]++ { print "<dllentry dll=\"" lib "\" name=\"" $2 "\" target=\"" $1 "\"/>" }'
echo '</dllmap></configuration>'
