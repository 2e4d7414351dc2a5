/*
 * Stand-in for Windows Installer (msi.dll), the host that the managed Windows Installer API
 * (Microsoft.Deployment.WindowsInstaller) calls into. Built as "msi.dll" beside iChain.exe so
 * that Mono loads it for DllImport("msi.dll"). It exports only the entry points iChain reaches.
 * Database open, views and record reads hand on to libmsi (msitools); joining, ending and
 * closing the parent's transaction, the internal UI level, the log and the install are plain:
 * the install writes what it was asked to do into the log that MsiEnableLog named.
 * Entry points with strings take UTF-16 (the W names, as msi.dll exports them); Windows paths may
 * use backslashes.
 */
#include <stdio.h>
#include <string.h>
#include <libmsi.h>

typedef unsigned int UINT;
typedef int MSIHANDLE;

#define ERROR_SUCCESS 0
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_FUNCTION_FAILED 1627
#define ERROR_BAD_QUERY_SYNTAX 1615
#define ERROR_INSTALL_PACKAGE_OPEN_FAILED 1619
#define ERROR_INVALID_HANDLE_STATE 1609
#define INSTALLUILEVEL_DEFAULT 1
#define INSTALLLOGATTRIBUTES_APPEND 1

/* Handles: index + 1 into a table of libmsi objects (database, query or record). */
#define MAX_HANDLES 1024
static GObject *handles[MAX_HANDLES];

static MSIHANDLE new_handle(gpointer obj)
{
    for (int i = 0; i < MAX_HANDLES; i++) {
        if (!handles[i]) {
            handles[i] = obj;
            return i + 1;
        }
    }
    g_object_unref(obj);
    return 0;
}

static gpointer get_handle(MSIHANDLE h, GType type)
{
    if (h < 1 || h > MAX_HANDLES || !handles[h - 1] || !G_TYPE_CHECK_INSTANCE_TYPE(handles[h - 1], type))
        return NULL;
    return handles[h - 1];
}

/* A UTF-16 Windows path as a UTF-8 path of this machine: backslashes become slashes. */
static gchar *to_path(const gunichar2 *w)
{
    gchar *s = w ? g_utf16_to_utf8(w, -1, NULL, NULL, NULL) : NULL;
    for (gchar *p = s; p && *p; p++)
        if (*p == '\\')
            *p = '/';
    return s;
}

UINT MsiOpenDatabaseW(const gunichar2 *szDatabasePath, const gunichar2 *szPersist, MSIHANDLE *phDatabase)
{
    /* Only MSIDBOPEN_READONLY ((LPCWSTR)0) is reached. */
    if (szPersist != NULL)
        return ERROR_INVALID_PARAMETER;
    gchar *path = to_path(szDatabasePath);
    LibmsiDatabase *db = path ? libmsi_database_new(path, LIBMSI_DB_FLAGS_READONLY, NULL, NULL) : NULL;
    g_free(path);
    if (!db)
        return ERROR_INSTALL_PACKAGE_OPEN_FAILED;
    *phDatabase = new_handle(db);
    return *phDatabase ? ERROR_SUCCESS : ERROR_FUNCTION_FAILED;
}

UINT MsiDatabaseOpenViewW(MSIHANDLE hDatabase, const gunichar2 *szQuery, MSIHANDLE *phView)
{
    LibmsiDatabase *db = get_handle(hDatabase, LIBMSI_TYPE_DATABASE);
    if (!db)
        return ERROR_INVALID_HANDLE;
    gchar *sql = g_utf16_to_utf8(szQuery, -1, NULL, NULL, NULL);
    LibmsiQuery *query = libmsi_query_new(db, sql, NULL);
    g_free(sql);
    if (!query)
        return ERROR_BAD_QUERY_SYNTAX;
    *phView = new_handle(query);
    return *phView ? ERROR_SUCCESS : ERROR_FUNCTION_FAILED;
}

UINT MsiViewExecute(MSIHANDLE hView, MSIHANDLE hRecord)
{
    LibmsiQuery *query = get_handle(hView, LIBMSI_TYPE_QUERY);
    if (!query)
        return ERROR_INVALID_HANDLE;
    LibmsiRecord *params = hRecord ? get_handle(hRecord, LIBMSI_TYPE_RECORD) : NULL;
    return libmsi_query_execute(query, params, NULL) ? ERROR_SUCCESS : ERROR_FUNCTION_FAILED;
}

UINT MsiViewFetch(MSIHANDLE hView, MSIHANDLE *phRecord)
{
    LibmsiQuery *query = get_handle(hView, LIBMSI_TYPE_QUERY);
    if (!query)
        return ERROR_INVALID_HANDLE;
    GError *error = NULL;
    LibmsiRecord *rec = libmsi_query_fetch(query, &error);
    if (!rec) {
        /* libmsi ends the rows with no record and no error. */
        UINT ret = error ? ERROR_FUNCTION_FAILED : ERROR_NO_MORE_ITEMS;
        g_clear_error(&error);
        return ret;
    }
    *phRecord = new_handle(rec);
    return *phRecord ? ERROR_SUCCESS : ERROR_FUNCTION_FAILED;
}

UINT MsiRecordGetFieldCount(MSIHANDLE hRecord)
{
    LibmsiRecord *rec = get_handle(hRecord, LIBMSI_TYPE_RECORD);
    return rec ? libmsi_record_get_field_count(rec) : (UINT)-1;
}

UINT MsiRecordGetStringW(MSIHANDLE hRecord, UINT iField, gunichar2 *szValueBuf, UINT *pcchValueBuf)
{
    LibmsiRecord *rec = get_handle(hRecord, LIBMSI_TYPE_RECORD);
    if (!rec)
        return ERROR_INVALID_HANDLE;
    gchar *value = libmsi_record_get_string(rec, iField);
    glong len = 0;
    gunichar2 *w = g_utf8_to_utf16(value ? value : "", -1, NULL, &len, NULL);
    g_free(value);
    UINT ret = ERROR_SUCCESS;
    if (szValueBuf && *pcchValueBuf > 0) {
        glong n = len < (glong)*pcchValueBuf ? len : (glong)*pcchValueBuf - 1;
        memcpy(szValueBuf, w, n * sizeof(gunichar2));
        szValueBuf[n] = 0;
    }
    if (!szValueBuf || len >= (glong)*pcchValueBuf)
        ret = ERROR_MORE_DATA;
    *pcchValueBuf = (UINT)len;
    g_free(w);
    return ret;
}

/* The parent's transaction, once joined; it ends with MsiEndTransaction. */
static MSIHANDLE joined_transaction;
static int transaction_active;

UINT MsiCloseHandle(MSIHANDLE hAny)
{
    if (hAny != 0 && hAny == joined_transaction) {
        joined_transaction = 0;
        return ERROR_SUCCESS;
    }
    if (hAny < 1 || hAny > MAX_HANDLES || !handles[hAny - 1])
        return ERROR_INVALID_HANDLE;
    g_object_unref(handles[hAny - 1]);
    handles[hAny - 1] = NULL;
    return ERROR_SUCCESS;
}

UINT MsiJoinTransaction(MSIHANDLE hTransaction, int dwTransactionAttributes, void **phChangeOfOwnerEvent)
{
    joined_transaction = hTransaction;
    transaction_active = 1;
    *phChangeOfOwnerEvent = NULL;
    return ERROR_SUCCESS;
}

UINT MsiEndTransaction(int dwTransactionState)
{
    if (!transaction_active)
        return ERROR_INVALID_HANDLE_STATE;
    transaction_active = 0;
    return ERROR_SUCCESS;
}

static UINT ui_level = INSTALLUILEVEL_DEFAULT;

UINT MsiSetInternalUI(UINT dwUILevel, void *phWnd)
{
    UINT previous = ui_level;
    ui_level = dwUILevel;
    return previous;
}

static gchar *log_path;
static UINT log_mode, log_attributes;

UINT MsiEnableLogW(UINT dwLogMode, const gunichar2 *szLogFile, UINT dwLogAttributes)
{
    g_free(log_path);
    log_path = to_path(szLogFile);
    log_mode = dwLogMode;
    log_attributes = dwLogAttributes;
    return ERROR_SUCCESS;
}

UINT MsiInstallProductW(const gunichar2 *szPackagePath, const gunichar2 *szCommandLine)
{
    gchar *path = to_path(szPackagePath);
    gchar *cmd = szCommandLine ? g_utf16_to_utf8(szCommandLine, -1, NULL, NULL, NULL) : g_strdup("");
    LibmsiDatabase *db = libmsi_database_new(path, LIBMSI_DB_FLAGS_READONLY, NULL, NULL);
    UINT ret = db ? ERROR_SUCCESS : ERROR_INSTALL_PACKAGE_OPEN_FAILED;
    if (log_path && log_mode) {
        FILE *log = fopen(log_path, (log_attributes & INSTALLLOGATTRIBUTES_APPEND) ? "a" : "w");
        if (log) {
            fprintf(log, "Install: package %s\nInstall: command line %s\nInstall: UI level %u, transaction %d\nInstall: result %u\n",
                    path, cmd, ui_level, transaction_active ? joined_transaction : 0, ret);
            fclose(log);
        }
    }
    if (db)
        g_object_unref(db);
    g_free(path);
    g_free(cmd);
    return ret;
}
