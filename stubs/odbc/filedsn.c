/*
 * Stand-in for a Windows driver manager's file-DSN support and for the two
 * Access statement forms the SQLite driver rejects, and Access's Single type (see README).
 *
 * Mono's System.Data.Odbc calls the wide SQLDriverConnectW, which in unixODBC
 * ignores FILEDSN=; the ANSI SQLDriverConnect handles it. This library exports
 * SQLDriverConnectW, which converts the connection string, calls
 * SQLDriverConnect and converts the completed string back, and SQLExecDirectW
 * and SQLPrepareW, which turn Access's "DELETE * FROM" and a table-qualified
 * "UPDATE [T] SET [T].[C]" into the plain forms before handing the statement
 * to libodbc. Every other ODBC function resolves to libodbc through this
 * library's dependency on it.
 */
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>
#include <wctype.h>
#include <sql.h>
#include <sqlext.h>

static char *narrow(SQLWCHAR *in, SQLSMALLINT len)
{
    int n = 0, i;
    char *out;
    if (in == NULL)
        return NULL;
    if (len == SQL_NTS)
        while (in[n] != 0)
            n++;
    else
        n = len;
    out = malloc(n + 1);
    for (i = 0; i < n; i++)
        out[i] = in[i] < 0x100 ? (char)in[i] : '?';
    out[n] = 0;
    return out;
}

SQLRETURN SQL_API SQLDriverConnectW(SQLHDBC hdbc, SQLHWND hwnd,
                                    SQLWCHAR *connIn, SQLSMALLINT connInLen,
                                    SQLWCHAR *connOut, SQLSMALLINT connOutMax,
                                    SQLSMALLINT *connOutLen, SQLUSMALLINT completion)
{
    char *in = narrow(connIn, connInLen);
    char *out = connOut != NULL && connOutMax > 0 ? malloc(connOutMax) : NULL;
    SQLSMALLINT outLen = 0;
    SQLRETURN rc = SQLDriverConnect(hdbc, hwnd, (SQLCHAR *)in, SQL_NTS,
                                    (SQLCHAR *)out, connOutMax, &outLen, completion);
    if (out != NULL && SQL_SUCCEEDED(rc)) {
        int i;
        for (i = 0; i < outLen && i < connOutMax - 1 && out[i] != 0; i++)
            connOut[i] = (unsigned char)out[i];
        connOut[i] = 0;
    }
    if (connOutLen != NULL)
        *connOutLen = outLen;
    free(in);
    free(out);
    return rc;
}

/* Case-insensitive match of an ASCII word at w. */
static int at(const SQLWCHAR *w, const char *word)
{
    for (; *word; w++, word++)
        if (*w == 0 || towupper(*w) != (wint_t)*word)
            return 0;
    return 1;
}

/* A copy of the statement in the plain forms; len is the count of characters. */
static SQLWCHAR *plain(const SQLWCHAR *in, SQLINTEGER len)
{
    SQLWCHAR *out = malloc((len + 1) * sizeof(SQLWCHAR));
    SQLINTEGER i = 0, o = 0, setAt = -1, name = 0, nameLen = 0;
    while (i < len && iswspace(in[i]))
        out[o++] = in[i++];
    if (at(in + i, "DELETE * FROM")) {
        memcpy(out + o, in + i, 7 * sizeof(SQLWCHAR));
        o += 7;
        i += 9;
    } else if (at(in + i, "UPDATE [")) {
        name = i + 8;
        while (name + nameLen < len && in[name + nameLen] != ']')
            nameLen++;
        setAt = name + nameLen + 1;
    }
    while (i < len) {
        /* In the SET list, [T]. before a column of the updated table is dropped. */
        if (setAt >= 0 && i > setAt && in[i] == '[' && i + nameLen + 2 < len
            && memcmp(in + i + 1, in + name, nameLen * sizeof(SQLWCHAR)) == 0
            && in[i + nameLen + 1] == ']' && in[i + nameLen + 2] == '.') {
            i += nameLen + 3;
            continue;
        }
        if (setAt >= 0 && at(in + i, " WHERE "))
            setAt = -1;
        out[o++] = in[i++];
    }
    out[o] = 0;
    return out;
}

static SQLINTEGER length(const SQLWCHAR *w, SQLINTEGER len)
{
    SQLINTEGER n = 0;
    if (len != SQL_NTS)
        return len;
    while (w[n] != 0)
        n++;
    return n;
}

static void *odbc(const char *name)
{
    static void *lib;
    if (lib == NULL)
        lib = dlopen("libodbc.so.2", RTLD_NOW);
    return dlsym(lib, name);
}

SQLRETURN SQL_API SQLExecDirectW(SQLHSTMT hstmt, SQLWCHAR *text, SQLINTEGER len)
{
    SQLRETURN (*real)(SQLHSTMT, SQLWCHAR *, SQLINTEGER) = odbc("SQLExecDirectW");
    SQLWCHAR *sql = plain(text, length(text, len));
    SQLRETURN rc = real(hstmt, sql, SQL_NTS);
    free(sql);
    return rc;
}

SQLRETURN SQL_API SQLPrepareW(SQLHSTMT hstmt, SQLWCHAR *text, SQLINTEGER len)
{
    SQLRETURN (*real)(SQLHSTMT, SQLWCHAR *, SQLINTEGER) = odbc("SQLPrepareW");
    SQLWCHAR *sql = plain(text, length(text, len));
    SQLRETURN rc = real(hstmt, sql, SQL_NTS);
    free(sql);
    return rc;
}

/* Access describes its Single columns as SQL_REAL; the SQLite driver does not know the type
   name "single" and describes them as text, so their type is given as SQL_REAL here. */
SQLRETURN SQL_API SQLColAttributeW(SQLHSTMT hstmt, SQLUSMALLINT col, SQLUSMALLINT field,
                                   SQLPOINTER text, SQLSMALLINT textMax, SQLSMALLINT *textLen,
                                   SQLLEN *number)
{
    SQLRETURN (*real)(SQLHSTMT, SQLUSMALLINT, SQLUSMALLINT, SQLPOINTER, SQLSMALLINT,
                      SQLSMALLINT *, SQLLEN *) = odbc("SQLColAttributeW");
    SQLWCHAR decl[8];
    SQLSMALLINT declLen = 0;
    SQLRETURN rc = real(hstmt, col, field, text, textMax, textLen, number);
    if (SQL_SUCCEEDED(rc) && number != NULL
        && (field == SQL_DESC_CONCISE_TYPE || field == SQL_DESC_TYPE)
        && SQL_SUCCEEDED(real(hstmt, col, SQL_DESC_TYPE_NAME, decl, sizeof(decl), &declLen, NULL))
        && declLen == 6 * sizeof(SQLWCHAR) && at(decl, "SINGLE"))
        *number = SQL_REAL;
    return rc;
}
