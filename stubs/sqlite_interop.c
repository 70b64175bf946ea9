/* Stand-in for SQLite.Interop, the native half of System.Data.SQLite, which its package ships for linux-x64 only.
   It defines the *_interop calls that the site reaches, each the call of the same name in Debian's libsqlite3 with
   a string's byte length in the int out-parameter; every other call (sqlite3_step, sqlite3_bind_int, ...) is
   libsqlite3's own, found through this library's link to it. stubs/dllmap.sh leads Mono here. */
#include <sqlite3.h>
#include <string.h>

#define LENGTH(p) ((p) ? (int)strlen(p) : 0)
#define COLUMN_STRING(name, call) \
    const char *name(sqlite3_stmt *stmt, int i, int *length) { const char *p = call(stmt, i); *length = LENGTH(p); return p; }

COLUMN_STRING(sqlite3_column_name_interop, sqlite3_column_name)
COLUMN_STRING(sqlite3_column_decltype_interop, sqlite3_column_decltype)
COLUMN_STRING(sqlite3_bind_parameter_name_interop, sqlite3_bind_parameter_name)

const char *sqlite3_column_text_interop(sqlite3_stmt *stmt, int i, int *length)
{
    const char *p = (const char *)sqlite3_column_text(stmt, i);
    *length = sqlite3_column_bytes(stmt, i);
    return p;
}

const char *sqlite3_errmsg_interop(sqlite3 *db, int *length)
{
    const char *p = sqlite3_errmsg(db);
    *length = LENGTH(p);
    return p;
}

/* The EF6 provider's INSERT of a reservation, whose key the database generates, asks this SQL function. */
static void last_rows_affected(sqlite3_context *context, int argc, sqlite3_value **argv)
{
    sqlite3_result_int(context, sqlite3_changes(sqlite3_context_db_handle(context)));
}

int sqlite3_open_interop(const char *filename, const char *vfs, int flags, int extensionFunctions, sqlite3 **db)
{
    int rc = sqlite3_open_v2(filename, db, flags, vfs);
    if (rc == SQLITE_OK)
        rc = sqlite3_create_function(*db, "last_rows_affected", 0, SQLITE_UTF8, 0, last_rows_affected, 0, 0);
    return rc;
}

int sqlite3_prepare_interop(sqlite3 *db, const char *sql, int bytes, sqlite3_stmt **stmt, const char **tail, int *tailLength)
{
    int rc = sqlite3_prepare_v2(db, sql, bytes, stmt, tail);
    *tailLength = LENGTH(*tail);
    return rc;
}

int sqlite3_close_interop(sqlite3 *db) { return sqlite3_close_v2(db); }
int sqlite3_finalize_interop(sqlite3_stmt *stmt) { return sqlite3_finalize(stmt); }
int sqlite3_reset_interop(sqlite3_stmt *stmt) { return sqlite3_reset(stmt); }
int sqlite3_changes_interop(sqlite3 *db) { return sqlite3_changes(db); }
