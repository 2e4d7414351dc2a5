/*
 * Stand-in for NetApiWrap.dll, the native folder sync engine behind the SWIG wrapper in
 * UltraSyncIIWrap. Only the entry points that Intel.FileSync reaches are exported.
 *
 * - Briefcases and sync jobs of the hub (master) and spoke (slave) side are kept in memory and
 *   written to <store>/hub.txt and <store>/spoke.txt; <store> is the NETAPIWRAP_STORE environment
 *   variable (default: $HOME/.netapiwrap). Sync devices are the spoke jobs of that store.
 * - There is no network here: a connection to a remote computer reaches the server side of this same
 *   library (the instance that called SetUp(listen)), which runs its connection, authentication
 *   check and negotiate callbacks on a thread of its own, while the client's prompt callback
 *   supplies the credentials.
 * - initializeSync compares the two folders of each briefcase pair and fills the transfer lists;
 *   performSync copies with progress callbacks (each file to a temporary name beside it, which
 *   replaces it once complete); cancelSync stops it. After a successful sync each pair records what
 *   both sides hold alike, so that the next compare copies a file changed on one side only that way
 *   and leaves a file changed on both sides to the conflict rule.
 * - DisconnectFromRemote tells the server's progress callback (RequestReceived) that the session ended.
 * - Registration goes to a licence server, which is not available: it is always refused.
 *
 * Strings returned to the wrapper are malloc'ed (the marshaller frees them). Objects handed out
 * (jobs, briefcases, items, transfer entries) stay valid; the wrapper never frees them.
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>
#include <utime.h>

#define EXPORT __attribute__((visibility("default")))

/* Values of the wrapper's enums. */
enum { SyncBiDirectional = 0, SyncLocalToRemote = 1, SyncRemoteToLocal = 2 };
enum { ConflictAsk = 0x1, ConflictSkip = 0x2, ConflictNewest = 0x4, ConflictLocal = 0x8,
       ConflictRemote = 0x10, ConflictOverwrite = 0x20, ConflictMakeCopy = 0x40 };
enum { ListGet, ListPut, ListLeftDelete, ListRightDelete, ListLeftCopyMove, ListRightCopyMove,
       ListSkip, ListConflict, ListCount };                                    /* TransferListType */
enum { StSuccess = 0, StNotRegistered = 1, StNotInitialized = 2, StCommunicationError = 4,
       StRemoteNotFound = 6, StInvalidParameter = 7, StNotConnected = 8, StSyncFailed = 9,
       StFileTransferError = 10, StUnresolvedConflicts = 11, StCancelled = 12, StNotAuthenticated = 13,
       StInvalidUser = 14 };                                                   /* UltrasyncLibStatus */
enum { RegSucceeded = 0, RegSerialNumberRequired = 2, RegInvalidSerialNumber = 7 }; /* RegistrationResult */
enum { FpRequestReceived = 3, FpSyncingFile = 12, FpFileSyncStatus = 13 };   /* FtProgress */
enum { FsSuccess = 0, FsCancelled = 1223, FsGenericError = 31, FsNone = -3 };  /* FtStatus */

typedef struct { unsigned version; char *left; char *right; char *synced; } BriefcaseItem;  /* synced: its F lines */
typedef struct Store Store;
typedef struct { char *name; BriefcaseItem **items; unsigned n; Store *store; } Briefcase;
typedef struct { char *name; int direction; int conflict; char **bcs; unsigned n; Store *store; } SyncJob;
struct Store { int hub; Briefcase **bcs; unsigned nb; SyncJob **jobs; unsigned nj; };

typedef struct {
    char *localPath, *remotePath; int bFolder, renameOriginal; uint64_t size;
} FtTransferInfo;
typedef struct { FtTransferInfo **e; unsigned n; } TransferList;

/* Director objects: a function pointer (NULL = base behaviour) plus the fields of the class. */
typedef struct { int (*cb)(const char *); } ConnectionCallback;
typedef struct { int (*cb)(const char *, const char *, const char *, int); } AuthCheckCallback;
typedef struct { int (*cb)(void); char *domain, *username, *password; } AuthPromptCallback;
typedef struct { int (*cb)(void); char *name; } NegotiateCallback;
typedef struct { int (*cb)(int, unsigned, uint64_t, int); } ProgressCallback;

typedef struct Lib Lib;
struct Lib {
    int hub, initialized, listening, status, registration;
    Store stores[2];                    /* [0] spoke, [1] hub */
    ConnectionCallback *conn; AuthCheckCallback *check; AuthPromptCallback *prompt;
    NegotiateCallback *negotiate; ProgressCallback *progress;
    Lib *remote;                        /* server side of the current connection (client side) */
    char *remoteJob;                    /* spoke job the server keeps for this client */
    char *offered;                      /* briefcase paths offered by the connected client (server side) */
    TransferList lists[ListCount];
    SyncJob *job;                       /* job of the latest compare (client side) */
    volatile int cancel;
};

typedef struct { char *firstName, *lastName, *emailAddress, *serialNumber; } RegistrationData;

static Lib *listeners[8];
static unsigned nlisteners;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* SWIG hands strings to the wrapper through the managed string callback once it is registered. */
static char *(*string_callback)(const char *);

EXPORT void SWIGRegisterStringCallback_BigUltraSync(char *(*callback)(const char *)) { string_callback = callback; }

static char *copy(const char *s) { return strdup(s ? s : ""); }
static char *result(const char *s) { return string_callback ? string_callback(s ? s : "") : copy(s); }
static void set(char **field, const char *s) { free(*field); *field = copy(s); }

/* ---------- store ---------- */

static const char *store_dir(void)
{
    static char dir[4096];
    const char *s = getenv("NETAPIWRAP_STORE");
    if (s && *s) return s;
    snprintf(dir, sizeof dir, "%s/.netapiwrap", getenv("HOME") ? getenv("HOME") : ".");
    return dir;
}

static void store_path(Store *st, char *buf, size_t len)
{
    snprintf(buf, len, "%s/%s.txt", store_dir(), st->hub ? "hub" : "spoke");
}

static Briefcase *find_bc(Store *st, const char *name)
{
    for (unsigned i = 0; i < st->nb; i++)
        if (strcmp(st->bcs[i]->name, name) == 0) return st->bcs[i];
    return NULL;
}

static SyncJob *find_job(Store *st, const char *name)
{
    for (unsigned i = 0; i < st->nj; i++)
        if (strcmp(st->jobs[i]->name, name) == 0) return st->jobs[i];
    return NULL;
}

static Briefcase *add_bc(Store *st, const char *name)
{
    Briefcase *b = calloc(1, sizeof *b);
    b->name = copy(name); b->store = st;
    st->bcs = realloc(st->bcs, (st->nb + 1) * sizeof *st->bcs);
    st->bcs[st->nb++] = b;
    return b;
}

static SyncJob *add_job(Store *st, const char *name)
{
    SyncJob *j = calloc(1, sizeof *j);
    j->name = copy(name); j->store = st; j->direction = SyncBiDirectional; j->conflict = ConflictSkip;
    st->jobs = realloc(st->jobs, (st->nj + 1) * sizeof *st->jobs);
    st->jobs[st->nj++] = j;
    return j;
}

static void add_item(Briefcase *b, const char *left, const char *right)
{
    BriefcaseItem *it = calloc(1, sizeof *it);
    it->left = copy(left); it->right = copy(right);
    b->items = realloc(b->items, (b->n + 1) * sizeof *b->items);
    b->items[b->n++] = it;
}

static void job_add_name(SyncJob *j, const char *name)
{
    j->bcs = realloc(j->bcs, (j->n + 1) * sizeof *j->bcs);
    j->bcs[j->n++] = copy(name);
}

static int job_remove_name(SyncJob *j, const char *name)
{
    for (unsigned i = 0; i < j->n; i++)
        if (strcmp(j->bcs[i], name) == 0) {
            free(j->bcs[i]);
            memmove(j->bcs + i, j->bcs + i + 1, (j->n - i - 1) * sizeof *j->bcs);
            j->n--;
            return 1;
        }
    return 0;
}

/* One line per record, fields separated by tabs: B name / I version left right / F left file, then the sizes and write
   times of both sides at the last sync / J name direction conflict / N briefcase. */
static int store_write(Store *st)
{
    char path[4200];
    mkdir(store_dir(), 0777);
    store_path(st, path, sizeof path);
    FILE *f = fopen(path, "w");
    if (!f) return 0;
    for (unsigned i = 0; i < st->nb; i++) {
        fprintf(f, "B\t%s\n", st->bcs[i]->name);
        for (unsigned k = 0; k < st->bcs[i]->n; k++) {
            fprintf(f, "I\t%u\t%s\t%s\n", st->bcs[i]->items[k]->version, st->bcs[i]->items[k]->left, st->bcs[i]->items[k]->right);
            if (st->bcs[i]->items[k]->synced) fputs(st->bcs[i]->items[k]->synced, f);
        }
    }
    for (unsigned i = 0; i < st->nj; i++) {
        fprintf(f, "J\t%s\t%d\t%d\n", st->jobs[i]->name, st->jobs[i]->direction, st->jobs[i]->conflict);
        for (unsigned k = 0; k < st->jobs[i]->n; k++)
            fprintf(f, "N\t%s\n", st->jobs[i]->bcs[k]);
    }
    return fclose(f) == 0;
}

static void store_read(Store *st)
{
    char path[4200], line[8192];
    Briefcase *b = NULL; SyncJob *j = NULL;
    store_path(st, path, sizeof path);
    FILE *f = fopen(path, "r");
    if (!f) return;
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\n")] = 0;
        if (line[0] == 'F' && b && b->n) {
            BriefcaseItem *it = b->items[b->n - 1];
            size_t len = it->synced ? strlen(it->synced) : 0;
            it->synced = realloc(it->synced, len + strlen(line) + 2);
            sprintf(it->synced + len, "%s\n", line);
            continue;
        }
        char *fields[4] = { 0 }; int n = 0;
        for (char *p = line, *t; n < 4 && (t = strsep(&p, "\t")); ) fields[n++] = t;
        if (n >= 2 && line[0] == 'B') b = add_bc(st, fields[1]);
        else if (n >= 4 && line[0] == 'I' && b) { add_item(b, fields[2], n > 3 ? fields[3] : ""); b->items[b->n - 1]->version = atoi(fields[1]); }
        else if (n >= 4 && line[0] == 'J') { j = add_job(st, fields[1]); j->direction = atoi(fields[2]); j->conflict = atoi(fields[3]); }
        else if (n >= 2 && line[0] == 'N' && j) job_add_name(j, fields[1]);
    }
    fclose(f);
}

/* ---------- library object ---------- */

EXPORT void *CSharp_new_UltrasyncLib(void)
{
    Lib *l = calloc(1, sizeof *l);
    l->stores[1].hub = 1;
    l->registration = RegSerialNumberRequired;   /* no licence until the licence server accepts one */
    return l;
}

EXPORT void CSharp_UltrasyncLib_director_connect(void *l) { (void)l; }

EXPORT void CSharp_delete_UltrasyncLib(void *p)
{
    Lib *l = p;
    pthread_mutex_lock(&lock);
    for (unsigned i = 0; i < nlisteners; i++)
        if (listeners[i] == l) listeners[i] = listeners[--nlisteners];
    pthread_mutex_unlock(&lock);
}

EXPORT int CSharp_UltrasyncLib_Initialize(void *p, int bHub)
{
    Lib *l = p;
    if (!l->initialized) { store_read(&l->stores[0]); store_read(&l->stores[1]); }
    l->hub = bHub; l->initialized = 1; l->status = StSuccess;
    return 1;
}

EXPORT int CSharp_UltrasyncLib_GetErrorStatus(void *p) { return ((Lib *)p)->status; }

EXPORT void CSharp_UltrasyncLib_setConnectionCallback(void *p, void *cb) { ((Lib *)p)->conn = cb; }
EXPORT void CSharp_UltrasyncLib_setAuthenticationCheckCallback(void *p, void *cb) { ((Lib *)p)->check = cb; }
EXPORT void CSharp_UltrasyncLib_setAuthenticationPromptCallback(void *p, void *cb) { ((Lib *)p)->prompt = cb; }
EXPORT void CSharp_UltrasyncLib_setNegotiateSyncPathsCallback(void *p, void *cb) { ((Lib *)p)->negotiate = cb; }
EXPORT void CSharp_UltrasyncLib_setProgressCallback(void *p, void *cb) { ((Lib *)p)->progress = cb; }

/* ---------- directors ---------- */

EXPORT void *CSharp_new_USLibConnectionCallback(void) { return calloc(1, sizeof(ConnectionCallback)); }
EXPORT void CSharp_USLibConnectionCallback_director_connect(void *p, int (*cb)(const char *)) { ((ConnectionCallback *)p)->cb = cb; }
EXPORT void CSharp_delete_USLibConnectionCallback(void *p) { (void)p; }

EXPORT void *CSharp_new_USLibAuthenticationCheckCallback(void) { return calloc(1, sizeof(AuthCheckCallback)); }
EXPORT void CSharp_USLibAuthenticationCheckCallback_director_connect(void *p, int (*cb)(const char *, const char *, const char *, int)) { ((AuthCheckCallback *)p)->cb = cb; }
EXPORT void CSharp_delete_USLibAuthenticationCheckCallback(void *p) { (void)p; }

EXPORT void *CSharp_new_USLibAuthenticationPromptCallback(void) { return calloc(1, sizeof(AuthPromptCallback)); }
EXPORT void CSharp_USLibAuthenticationPromptCallback_director_connect(void *p, int (*cb)(void)) { ((AuthPromptCallback *)p)->cb = cb; }
EXPORT void CSharp_delete_USLibAuthenticationPromptCallback(void *p) { (void)p; }
EXPORT void CSharp_USLibAuthenticationPromptCallback_username_set(void *p, const char *s) { set(&((AuthPromptCallback *)p)->username, s); }
EXPORT void CSharp_USLibAuthenticationPromptCallback_password_set(void *p, const char *s) { set(&((AuthPromptCallback *)p)->password, s); }

EXPORT void *CSharp_new_USLibNegotiateSyncPathsCallback(void) { return calloc(1, sizeof(NegotiateCallback)); }
EXPORT void CSharp_USLibNegotiateSyncPathsCallback_director_connect(void *p, int (*cb)(void)) { ((NegotiateCallback *)p)->cb = cb; }
EXPORT void CSharp_delete_USLibNegotiateSyncPathsCallback(void *p) { (void)p; }
EXPORT char *CSharp_USLibNegotiateSyncPathsCallback_name_get(void *p) { return result(((NegotiateCallback *)p)->name); }

EXPORT void *CSharp_new_USLibProgressCallback(void) { return calloc(1, sizeof(ProgressCallback)); }
EXPORT void CSharp_USLibProgressCallback_director_connect(void *p, int (*cb)(int, unsigned, uint64_t, int)) { ((ProgressCallback *)p)->cb = cb; }
EXPORT void CSharp_delete_USLibProgressCallback(void *p) { (void)p; }

/* ---------- briefcases and jobs ---------- */

EXPORT unsigned CSharp_UltrasyncLib_getNumberOfBriefcases(void *p, int bHub) { return ((Lib *)p)->stores[!!bHub].nb; }

EXPORT char *CSharp_UltrasyncLib_getBriefcaseName(void *p, unsigned i, int bHub)
{
    Store *st = &((Lib *)p)->stores[!!bHub];
    return i < st->nb ? result(st->bcs[i]->name) : NULL;
}

EXPORT void *CSharp_UltrasyncLib_getBriefcase(void *p, const char *name, int bHub) { return find_bc(&((Lib *)p)->stores[!!bHub], name); }

EXPORT void *CSharp_UltrasyncLib_createBriefcase(void *p, const char *name, int bHub)
{
    Store *st = &((Lib *)p)->stores[!!bHub];
    return find_bc(st, name) ? NULL : add_bc(st, name);
}

EXPORT int CSharp_UltrasyncLib_writeBriefcase(void *p, const char *name, int bHub)
{
    Store *st = &((Lib *)p)->stores[!!bHub];
    return find_bc(st, name) && store_write(st);
}

EXPORT int CSharp_UltrasyncLib_deleteBriefcase(void *p, const char *name, int bHub)
{
    Store *st = &((Lib *)p)->stores[!!bHub];
    for (unsigned i = 0; i < st->nb; i++)
        if (strcmp(st->bcs[i]->name, name) == 0) {
            /* The object stays allocated: the wrapper may still hold it. */
            memmove(st->bcs + i, st->bcs + i + 1, (st->nb - i - 1) * sizeof *st->bcs);
            st->nb--;
            for (unsigned k = 0; k < st->nj; k++) job_remove_name(st->jobs[k], name);
            return store_write(st);
        }
    return 0;
}

EXPORT int CSharp_UltrasyncLib_renameBriefcase(void *p, const char *oldName, const char *newName, int bHub)
{
    Store *st = &((Lib *)p)->stores[!!bHub];
    Briefcase *b = find_bc(st, oldName);
    if (!b || find_bc(st, newName)) return 0;
    for (unsigned k = 0; k < st->nj; k++)
        for (unsigned i = 0; i < st->jobs[k]->n; i++)
            if (strcmp(st->jobs[k]->bcs[i], oldName) == 0) set(&st->jobs[k]->bcs[i], newName);
    set(&b->name, newName);
    return store_write(st);
}

EXPORT void *CSharp_UltrasyncLib_getSyncJob(void *p, const char *name, int bHub) { return find_job(&((Lib *)p)->stores[!!bHub], name); }

EXPORT void *CSharp_UltrasyncLib_createSyncJob(void *p, const char *name, int bHub)
{
    Store *st = &((Lib *)p)->stores[!!bHub];
    return find_job(st, name) ? NULL : add_job(st, name);
}

/* Sync devices are the computers that have a (spoke) sync job with this one. */
EXPORT unsigned CSharp_UltrasyncLib_GetSyncDevices(void *p) { return ((Lib *)p)->stores[0].nj; }

EXPORT char *CSharp_UltrasyncLib_GetDeviceName(void *p, unsigned i)
{
    Store *st = &((Lib *)p)->stores[0];
    return i < st->nj ? result(st->jobs[i]->name) : NULL;
}

EXPORT char *CSharp_CSyncJob_getName(void *p) { return result(((SyncJob *)p)->name); }
EXPORT int CSharp_CSyncJob_getSyncDirection(void *p) { return ((SyncJob *)p)->direction; }
EXPORT int CSharp_CSyncJob_setSyncDirection(void *p, int v) { ((SyncJob *)p)->direction = v; return 1; }
EXPORT int CSharp_CSyncJob_getConflictResolution(void *p) { return ((SyncJob *)p)->conflict; }
EXPORT int CSharp_CSyncJob_setConflictResolution(void *p, int v) { ((SyncJob *)p)->conflict = v; return 1; }
EXPORT unsigned CSharp_CSyncJob_getNumberOfBriefcases(void *p) { return ((SyncJob *)p)->n; }
EXPORT char *CSharp_CSyncJob_getBriefcaseName(void *p, unsigned i) { SyncJob *j = p; return i < j->n ? result(j->bcs[i]) : NULL; }
EXPORT int CSharp_CSyncJob_removeBriefcaseName(void *p, const char *name) { return job_remove_name(p, name); }
EXPORT int CSharp_CSyncJob_WriteSyncJob(void *p) { return store_write(((SyncJob *)p)->store); }

EXPORT int CSharp_CSyncJob_addBriefcaseName(void *p, const char *name)
{
    SyncJob *j = p;
    for (unsigned i = 0; i < j->n; i++)
        if (strcmp(j->bcs[i], name) == 0) return 0;
    job_add_name(j, name);
    return 1;
}

EXPORT char *CSharp_CBriefcase_getName(void *p) { return result(((Briefcase *)p)->name); }
EXPORT unsigned CSharp_CBriefcase_getNumberOfFolders(void *p) { return ((Briefcase *)p)->n; }
EXPORT void *CSharp_CBriefcase_getBriefCaseItem(void *p, unsigned i) { Briefcase *b = p; return i < b->n ? b->items[i] : NULL; }
EXPORT int CSharp_CBriefcase_WriteBriefcase(void *p) { return store_write(((Briefcase *)p)->store); }
EXPORT int CSharp_CBriefcase_AddFolders__SWIG_1(void *p, const char *left, const char *right) { add_item(p, left, right); return 1; }

EXPORT int CSharp_CBriefcase_RemoveFolder__SWIG_1(void *p, const char *path)
{
    Briefcase *b = p;
    for (unsigned i = 0; i < b->n; i++)
        if (strcmp(b->items[i]->left, path) == 0) {
            memmove(b->items + i, b->items + i + 1, (b->n - i - 1) * sizeof *b->items);
            b->n--;
            return 1;
        }
    return 0;
}

EXPORT char *CSharp_BriefcaseItem_leftBasePath_get(void *p) { return result(((BriefcaseItem *)p)->left); }
EXPORT void CSharp_BriefcaseItem_leftBasePath_set(void *p, const char *s) { set(&((BriefcaseItem *)p)->left, s); }
EXPORT char *CSharp_BriefcaseItem_rightBasePath_get(void *p) { return result(((BriefcaseItem *)p)->right); }

/* ---------- connection ---------- */

EXPORT int CSharp_UltrasyncLib_SetUp(void *p, int bListen)
{
    Lib *l = p;
    pthread_mutex_lock(&lock);
    if (bListen && !l->listening && nlisteners < 8) listeners[nlisteners++] = l;
    l->listening = l->listening || bListen;
    pthread_mutex_unlock(&lock);
    return 1;
}

typedef struct { Lib *server; char *from, *user, *password, *domain; int result; } ServerCall;

static void *server_connect(void *arg)
{
    ServerCall *c = arg;
    ConnectionCallback *cb = c->server->conn;
    c->result = cb && cb->cb ? cb->cb(c->from) : 1;
    return NULL;
}

static void *server_check(void *arg)
{
    ServerCall *c = arg;
    AuthCheckCallback *cb = c->server->check;
    /* Without a check callback nobody can say who may come in. */
    c->result = cb && cb->cb ? cb->cb(c->domain, c->user, c->password, 0) : 0;
    return NULL;
}

static void *server_negotiate(void *arg)
{
    ServerCall *c = arg;
    NegotiateCallback *cb = c->server->negotiate;
    if (cb) set(&cb->name, c->from);
    c->result = cb && cb->cb ? cb->cb() : 1;
    return NULL;
}

static void *server_end(void *arg)
{
    ServerCall *c = arg;
    ProgressCallback *cb = c->server->progress;
    if (cb && cb->cb) cb->cb(FpRequestReceived, 0, 0, FsSuccess);
    return NULL;
}

/* The server side answers on a thread of its own, as a listening server would. */
static int on_server_thread(void *(*fn)(void *), ServerCall *c)
{
    pthread_t t;
    if (pthread_create(&t, NULL, fn, c) != 0) return 0;
    pthread_join(t, NULL);
    return c->result;
}

EXPORT int CSharp_UltrasyncLib_MakeConnectionToRemote(void *p, const char *remoteComputerName)
{
    Lib *l = p;
    char host[256] = "localhost";
    (void)remoteComputerName;
    /* The remote is this library's server side: this instance if it listens, else the latest that does. */
    pthread_mutex_lock(&lock);
    Lib *server = l->listening ? l : nlisteners ? listeners[nlisteners - 1] : NULL;
    pthread_mutex_unlock(&lock);
    if (!server) { l->status = StRemoteNotFound; return 0; }
    gethostname(host, sizeof host - 1);

    ServerCall c = { server, host, NULL, NULL, NULL, 0 };
    if (!on_server_thread(server_connect, &c)) { l->status = StCommunicationError; return 0; }

    AuthPromptCallback *pr = l->prompt;
    if (!pr || (pr->cb && !pr->cb())) { l->status = StNotAuthenticated; return 0; }
    c.user = pr->username ? pr->username : "";
    c.password = pr->password ? pr->password : "";
    c.domain = pr->domain ? pr->domain : "";
    if (!on_server_thread(server_check, &c)) { l->status = StInvalidUser; return 0; }

    l->remote = server;
    set(&l->remoteJob, host);
    l->status = StSuccess;
    return 1;
}

EXPORT int CSharp_UltrasyncLib_DisconnectFromRemote(void *p)
{
    Lib *l = p;
    if (!l->remote) { l->status = StNotConnected; return 0; }
    ServerCall c = { l->remote, l->remoteJob, NULL, NULL, NULL, 0 };
    on_server_thread(server_end, &c);
    l->remote = NULL;
    return 1;
}

/* Briefcase paths offered to the server: one line per folder, "briefcase<TAB>path" (a bare name for an empty briefcase). */
static void append(char **s, size_t *len, const char *name, const char *path)
{
    *len += strlen(name) + (path ? strlen(path) + 1 : 0) + 1;
    *s = realloc(*s, *len);
    strcat(*s, name);
    if (path) { strcat(*s, "\t"); strcat(*s, path); }
    strcat(*s, "\n");
}

static char *offer(Store *st, SyncJob *j)
{
    size_t len = 1;
    char *s = calloc(1, 1);
    for (unsigned i = 0; i < j->n; i++) {
        Briefcase *b = find_bc(st, j->bcs[i]);
        if (b && !b->n) append(&s, &len, b->name, NULL);
        for (unsigned k = 0; b && k < b->n; k++) append(&s, &len, b->name, b->items[k]->left);
    }
    return s;
}

EXPORT char *CSharp_UltrasyncLib_getRemoteBriefcasePaths(void *p, const char *syncJobName, int bHub)
{
    Lib *l = p;
    (void)syncJobName; (void)bHub;
    return result(l->offered);
}

/* ---------- compare ---------- */

static void list_add(TransferList *tl, const char *lp, const char *rp, int folder, uint64_t size)
{
    FtTransferInfo *t = calloc(1, sizeof *t);
    t->localPath = copy(lp); t->remotePath = copy(rp); t->bFolder = folder; t->size = size;
    tl->e = realloc(tl->e, (tl->n + 1) * sizeof *tl->e);
    tl->e[tl->n++] = t;
}

static void lists_clear(Lib *l)
{
    /* Entries stay allocated: the wrapper may still hold them. */
    for (int i = 0; i < ListCount; i++) { l->lists[i].e = NULL; l->lists[i].n = 0; }
}

static char *join(const char *a, const char *b)
{
    char *s = malloc(strlen(a) + strlen(b) + 2);
    sprintf(s, "%s/%s", a, b);
    return s;
}

/* A file or folder found on one side only goes to the other side if the direction allows it. */
static void one_side(Lib *l, const char *lp, const char *rp, int onLeft, int direction, struct stat *st);

/* Two files count as the same when their sizes match and their write times are within 2 seconds. */
static int alike(struct stat *ls, struct stat *rs)
{
    return ls->st_size == rs->st_size && labs((long)(ls->st_mtime - rs->st_mtime)) <= 2;
}

/* The side a file changed on since the last sync recorded it: SyncLocalToRemote (left only), SyncRemoteToLocal (right
   only), else SyncBiDirectional (both, or no record). */
static int changed_side(BriefcaseItem *it, const char *lp, struct stat *ls, struct stat *rs)
{
    long long v[4];
    char *key = malloc(strlen(lp) + 4), *s;
    sprintf(key, "F\t%s\t", lp);
    s = it->synced ? strstr(it->synced, key) : NULL;
    int found = s && sscanf(s + strlen(key), "%lld %lld %lld %lld", v, v + 1, v + 2, v + 3) == 4;
    free(key);
    if (!found) return SyncBiDirectional;
    int left = ls->st_size != v[0] || ls->st_mtime != v[1], right = rs->st_size != v[2] || rs->st_mtime != v[3];
    return left == right ? SyncBiDirectional : left ? SyncLocalToRemote : SyncRemoteToLocal;
}

static void compare(Lib *l, BriefcaseItem *it, const char *lp, const char *rp, int direction, int conflict)
{
    DIR *d;
    struct dirent *e;
    struct stat ls, rs;
    for (int side = 0; side < 2; side++) {
        if (!(d = opendir(side ? rp : lp))) continue;
        while ((e = readdir(d))) {
            if (!strcmp(e->d_name, ".") || !strcmp(e->d_name, "..")) continue;
            char *l2 = join(lp, e->d_name), *r2 = join(rp, e->d_name);
            int hasL = stat(l2, &ls) == 0, hasR = stat(r2, &rs) == 0;
            if (side == 0 && hasL && !hasR) one_side(l, l2, r2, 1, direction, &ls);
            else if (side == 1 && hasR && !hasL) one_side(l, l2, r2, 0, direction, &rs);
            else if (side == 0 && hasL && hasR) {
                if (S_ISDIR(ls.st_mode) && S_ISDIR(rs.st_mode)) compare(l, it, l2, r2, direction, conflict);
                else if (S_ISDIR(ls.st_mode) || S_ISDIR(rs.st_mode)) list_add(&l->lists[ListSkip], l2, r2, 0, 0);
                else if (!alike(&ls, &rs)) {
                    int leftNewer = ls.st_mtime >= rs.st_mtime;
                    int way = direction != SyncBiDirectional ? direction : changed_side(it, l2, &ls, &rs);
                    if (way == SyncLocalToRemote) list_add(&l->lists[ListPut], l2, r2, 0, ls.st_size);
                    else if (way == SyncRemoteToLocal) list_add(&l->lists[ListGet], l2, r2, 0, rs.st_size);
                    else {
                        /* Both sides changed since the last sync: the job's conflict resolution decides. */
                        int put = conflict == ConflictLocal || conflict == ConflictOverwrite || (conflict == ConflictNewest && leftNewer);
                        int get = conflict == ConflictRemote || conflict == ConflictMakeCopy || (conflict == ConflictNewest && !leftNewer);
                        if (put) list_add(&l->lists[ListPut], l2, r2, 0, ls.st_size);
                        else if (get) {
                            list_add(&l->lists[ListGet], l2, r2, 0, rs.st_size);
                            l->lists[ListGet].e[l->lists[ListGet].n - 1]->renameOriginal = conflict == ConflictMakeCopy;
                        }
                        else if (conflict == ConflictAsk) list_add(&l->lists[ListConflict], l2, r2, 0, 0);
                        else list_add(&l->lists[ListSkip], l2, r2, 0, 0);
                    }
                }
            }
            free(l2); free(r2);
        }
        closedir(d);
    }
}

static void one_side(Lib *l, const char *lp, const char *rp, int onLeft, int direction, struct stat *st)
{
    int allowed = direction == SyncBiDirectional || direction == (onLeft ? SyncLocalToRemote : SyncRemoteToLocal);
    int folder = S_ISDIR(st->st_mode);
    TransferList *tl = &l->lists[!allowed ? ListSkip : onLeft ? ListPut : ListGet];
    list_add(tl, lp, rp, folder, folder ? 0 : st->st_size);
    if (!folder || !allowed) return;
    DIR *d = opendir(onLeft ? lp : rp);
    struct dirent *e;
    struct stat cs;
    while (d && (e = readdir(d))) {
        if (!strcmp(e->d_name, ".") || !strcmp(e->d_name, "..")) continue;
        char *l2 = join(lp, e->d_name), *r2 = join(rp, e->d_name);
        if (stat(onLeft ? l2 : r2, &cs) == 0) one_side(l, l2, r2, onLeft, direction, &cs);
        free(l2); free(r2);
    }
    if (d) closedir(d);
}

EXPORT int CSharp_UltrasyncLib_initializeSync(void *p, const char *syncJobName)
{
    Lib *l = p, *server = l->remote;
    Store *hub = &l->stores[1];
    SyncJob *j = find_job(hub, syncJobName);
    if (!server) { l->status = StNotConnected; return 0; }
    if (!j) { l->status = StInvalidParameter; return 0; }

    /* The server is offered the job's briefcases and chooses where each folder lives on its side. */
    free(server->offered);
    server->offered = offer(hub, j);
    ServerCall c = { server, l->remoteJob, NULL, NULL, NULL, 0 };
    if (!on_server_thread(server_negotiate, &c)) { l->status = StCancelled; return 0; }

    lists_clear(l);
    l->cancel = 0;
    l->job = j;
    for (unsigned i = 0; i < j->n; i++) {
        Briefcase *b = find_bc(hub, j->bcs[i]), *sb = find_bc(&server->stores[0], j->bcs[i]);
        for (unsigned k = 0; b && k < b->n; k++) {
            BriefcaseItem *it = b->items[k];
            /* The server's briefcase holds the pair the other way round: its own folder left, ours right. */
            for (unsigned m = 0; sb && m < sb->n; m++)
                if (strcmp(sb->items[m]->right, it->left) == 0) set(&it->right, sb->items[m]->left);
            if (*it->right) compare(l, it, it->left, it->right, j->direction, j->conflict);
        }
    }
    store_write(hub);
    if (server != l)
        for (int i = 0; i < ListCount; i++) server->lists[i] = l->lists[i];
    l->status = l->lists[ListConflict].n ? StUnresolvedConflicts : StSuccess;
    return 1;
}

EXPORT void *CSharp_UltrasyncLib_getTransferListEntry(void *p, int type, unsigned index)
{
    Lib *l = p;
    if (type < 0 || type >= ListCount || index >= l->lists[type].n) return NULL;
    return l->lists[type].e[index];
}

EXPORT char *CSharp_FtTransferInfo_localPath_get(void *p) { return result(((FtTransferInfo *)p)->localPath); }
EXPORT char *CSharp_FtTransferInfo_remotePath_get(void *p) { return result(((FtTransferInfo *)p)->remotePath); }
EXPORT int CSharp_FtTransferInfo_bFolder_get(void *p) { return ((FtTransferInfo *)p)->bFolder; }

/* ---------- copy ---------- */

static int progress(Lib *l, int what, unsigned index, uint64_t bytes, int status)
{
    Lib *sides[2] = { l, l->remote != l ? l->remote : NULL };
    int go = 1;
    for (int i = 0; i < 2; i++) {
        ProgressCallback *pc = sides[i] ? sides[i]->progress : NULL;
        if (pc && pc->cb && !pc->cb(what, index, bytes, status)) go = 0;
    }
    return go && !l->cancel;
}

static int mkdirs(const char *path)
{
    char *s = copy(path);
    for (char *q = s + 1; *q; q++)
        if (*q == '/') { *q = 0; mkdir(s, 0777); *q = '/'; }
    int ok = mkdir(s, 0777) == 0 || errno == EEXIST;
    free(s);
    return ok;
}

static int copy_file(Lib *l, unsigned index, const char *from, const char *to, int renameOriginal)
{
    char buf[65536];
    struct stat st;
    uint64_t done = 0;
    size_t n;
    int ok = 1;
    if (stat(from, &st) != 0) return 0;
    char *dir = copy(to), *slash = strrchr(dir, '/');
    if (slash && slash != dir) { *slash = 0; mkdirs(dir); }
    free(dir);
    char *part = malloc(strlen(to) + 8);
    sprintf(part, "%s.part", to);
    FILE *in = fopen(from, "rb"), *out = in ? fopen(part, "wb") : NULL;
    if (!out) { if (in) fclose(in); free(part); return 0; }
    while (ok && (n = fread(buf, 1, sizeof buf, in)) > 0) {
        ok = fwrite(buf, 1, n, out) == n;
        done += n;
        if (ok && !progress(l, FpFileSyncStatus, index, done, FsNone)) { ok = 0; l->cancel = 1; }
    }
    fclose(in);
    ok = fclose(out) == 0 && ok;
    if (ok) {
        struct utimbuf t = { st.st_atime, st.st_mtime };
        utime(part, &t);
        if (renameOriginal) {
            char *kept = malloc(strlen(to) + 8);
            sprintf(kept, "%s.copy", to);
            rename(to, kept);
            free(kept);
        }
        ok = rename(part, to) == 0;
    }
    if (!ok) unlink(part);
    free(part);
    return ok;
}

/* The F lines of the files both sides hold alike (see changed_side). */
static void record(FILE *f, const char *lp, const char *rp)
{
    DIR *d = opendir(lp);
    struct dirent *e;
    struct stat ls, rs;
    while (d && (e = readdir(d))) {
        if (!strcmp(e->d_name, ".") || !strcmp(e->d_name, "..")) continue;
        char *l2 = join(lp, e->d_name), *r2 = join(rp, e->d_name);
        int both = stat(l2, &ls) == 0 && stat(r2, &rs) == 0;
        if (both && S_ISDIR(ls.st_mode) && S_ISDIR(rs.st_mode)) record(f, l2, r2);
        else if (both && !S_ISDIR(ls.st_mode) && !S_ISDIR(rs.st_mode) && alike(&ls, &rs))
            fprintf(f, "F\t%s\t%lld %lld %lld %lld\n", l2, (long long)ls.st_size, (long long)ls.st_mtime, (long long)rs.st_size, (long long)rs.st_mtime);
        free(l2); free(r2);
    }
    if (d) closedir(d);
}

EXPORT int CSharp_UltrasyncLib_performSync(void *p)
{
    Lib *l = p;
    unsigned index = 0;
    int ok = 1;
    for (int list = ListGet; list <= ListPut; list++)
        for (unsigned i = 0; i < l->lists[list].n; i++, index++) {
            FtTransferInfo *t = l->lists[list].e[i];
            const char *from = list == ListGet ? t->remotePath : t->localPath;
            const char *to = list == ListGet ? t->localPath : t->remotePath;
            if (!progress(l, FpSyncingFile, index, 0, FsNone)) { l->status = StCancelled; return 0; }
            int done = t->bFolder ? mkdirs(to) : copy_file(l, index, from, to, t->renameOriginal);
            if (l->cancel) { progress(l, FpFileSyncStatus, index, 0, FsCancelled); l->status = StCancelled; return 0; }
            progress(l, FpFileSyncStatus, index, t->size, done ? FsSuccess : FsGenericError);
            ok = ok && done;
        }
    l->status = ok ? StSuccess : StFileTransferError;
    /* After a successful sync each briefcase pair of the job records what both sides hold alike. */
    for (unsigned i = 0; ok && l->job && i < l->job->n; i++) {
        Briefcase *b = find_bc(&l->stores[1], l->job->bcs[i]);
        for (unsigned k = 0; b && k < b->n; k++) {
            BriefcaseItem *it = b->items[k];
            size_t size;
            free(it->synced);
            FILE *f = open_memstream(&it->synced, &size);
            if (*it->right) record(f, it->left, it->right);
            fclose(f);
        }
    }
    if (ok) store_write(&l->stores[1]);
    return ok;
}

EXPORT int CSharp_UltrasyncLib_cancelSync(void *p, const char *syncJobName)
{
    Lib *l = p;
    (void)syncJobName;
    l->cancel = 1;
    return 1;
}

/* ---------- registration ---------- */

EXPORT void *CSharp_new_RegistrationData(void) { return calloc(1, sizeof(RegistrationData)); }
EXPORT void CSharp_delete_RegistrationData(void *p)
{
    RegistrationData *r = p;
    free(r->firstName); free(r->lastName); free(r->emailAddress); free(r->serialNumber); free(r);
}
EXPORT void CSharp_RegistrationData_firstName_set(void *p, const char *s) { set(&((RegistrationData *)p)->firstName, s); }
EXPORT void CSharp_RegistrationData_lastName_set(void *p, const char *s) { set(&((RegistrationData *)p)->lastName, s); }
EXPORT void CSharp_RegistrationData_emailAddress_set(void *p, const char *s) { set(&((RegistrationData *)p)->emailAddress, s); }

/* The licence server is not available to this stand-in: every registration is refused. */
EXPORT char *CSharp_UltrasyncLib_Register(void *p, void *data)
{
    Lib *l = p;
    RegistrationData *r = data;
    l->registration = r->serialNumber && *r->serialNumber ? RegInvalidSerialNumber : RegSerialNumberRequired;
    l->status = StNotRegistered;
    return result("Registration refused by the licence server.");
}

EXPORT int CSharp_UltrasyncLib_GetRegistrationResult(void *p) { return ((Lib *)p)->registration; }
