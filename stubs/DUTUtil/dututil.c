/*
 * DUTUtil stand-in: a plain stand-in for the router maker's native control library ("ASUSDUTUtil.dll",
 * the DllImport name of SelnoNia.DUTUtil.NativeMethods) and for kernel32's RtlZeroMemory. It exports
 * every function that NativeMethods declares, with the same C types, so that the wrapper's code runs on
 * Linux without a router. It contains no code of the real library and no network code.
 *
 * The router is a text file of key=value lines whose path is in the environment variable DUTUTIL_ROUTER,
 * read again on every call (writes go back to it; lines starting with '#' are kept as they are):
 *   ip, port, protocol (0 http, 1 https)  where the router answers; any other address -> -9
 *   user, password, token, auth_base      the login account (token: AuthorizationWithToken)
 *   <APP_GET_INFO field>                  RT_GetInfo and discovery (C# field names, e.g. ProductID;
 *                                         pkt_get_info.ProductID and storage_info.ExtendCap default to
 *                                         ProductID and ExtendCap)
 *   <key>                                 a setting: the function name without its first _Get/_Set word
 *                                         (DUT_RT_GetLEDGScheme, DUT_RT_SetLEDGScheme -> DUT_RT_LEDGScheme;
 *                                         a name without Get/Set is its own key, e.g. DUT_RT_USBInfo)
 *   <key>.<param>                         a getter's ref scalar output (number, 0 if missing; a getter
 *                                         with nothing else to return answers -32 when all are missing)
 *                                         and the setter input stored for it
 *   last_action                           the last action done (reboot, WOL, ...)
 *   ap.<n>.<field>                        site survey records (SCANRESULT_INFO field names, plus ap.<n>.key,
 *                                         the passphrase CheckPAPAuth and SetupRepeater compare with)
 * A text output given a NULL buffer answers its needed length (a size query, 0); a non-null buffer too
 * small for it, even of length 0, is DUT_RESULT_BUFFER_TOO_SMALL with the needed length.
 * A getter returns what the file holds (-32 when missing), a setter writes its input back (its text
 * under <key>, or a JSON object of all inputs when it takes several texts and none is the JSON), an
 * action also records itself in last_action. Calls through a handle need the handle's address to match the file
 * (-9) and a login (-25), except the session calls. File contents stored by transfers use \n, \r, \t,
 * \\ and \xHH escapes; client icons are stored as hex.
 *
 * Note for callers from .NET on Linux: Environment.SetEnvironmentVariable does not change the native
 * environment; switch router files with libc setenv (or set DUTUTIL_ROUTER before the process starts).
 */
#define _GNU_SOURCE
#include "dututil.h"
#include <ctype.h>
#include <math.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

static pthread_mutex_t mu = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;  /* router file writes */
static pthread_mutex_t lmu = PTHREAD_MUTEX_INITIALIZER;              /* log settings */
static LogCB g_logcb;
static char *g_logpath;
static int g_debug;

/* ---------- text builder ---------- */
typedef struct { char *p; size_t n, cap; } SB;
static void sb_addn(SB *b, const char *s, size_t n)
{
    if (b->n + n + 1 > b->cap) { b->cap = (b->n + n + 1) * 2; b->p = realloc(b->p, b->cap); }
    memcpy(b->p + b->n, s, n); b->n += n; b->p[b->n] = 0;
}
static void sb_add(SB *b, const char *s) { sb_addn(b, s, strlen(s)); }
static void sb_fmt(SB *b, const char *f, ...)
{
    char t[256]; va_list ap; va_start(ap, f); vsnprintf(t, sizeof t, f, ap); va_end(ap); sb_add(b, t);
}
static void sb_jstr(SB *b, const char *s)   /* JSON string */
{
    sb_add(b, "\"");
    for (; *s; s++) {
        unsigned char c = *s;
        if (c == '"' || c == '\\') { char e[3] = {'\\', c, 0}; sb_add(b, e); }
        else if (c < 0x20) sb_fmt(b, "\\u%04x", c);
        else sb_addn(b, (const char *)&c, 1);
    }
    sb_add(b, "\"");
}

/* ---------- router file ---------- */
typedef struct { int n, cap; char **k, **v; } RF;   /* k[i] NULL: comment or blank line kept in v[i] */

static void rf_push(RF *f, char *k, char *v)
{
    if (f->n == f->cap) {
        f->cap = f->cap ? f->cap * 2 : 64;
        f->k = realloc(f->k, f->cap * sizeof *f->k); f->v = realloc(f->v, f->cap * sizeof *f->v);
    }
    f->k[f->n] = k; f->v[f->n++] = v;
}
static RF *rf_parse(const char *data)
{
    RF *f = calloc(1, sizeof *f);
    if (!strncmp(data, "\xEF\xBB\xBF", 3)) data += 3;   /* UTF-8 BOM */
    for (const char *s = data; *s;) {
        const char *e = strchr(s, '\n'); size_t n = e ? (size_t)(e - s) : strlen(s);
        char *l = strndup(s, n); s += n + (e != NULL);
        if (n && l[n - 1] == '\r') l[n - 1] = 0;
        char *k = l; while (*k == ' ' || *k == '\t') k++;
        char *eq = strchr(k, '=');
        if (*k == '#' || !eq || eq == k) { rf_push(f, NULL, l); continue; }
        char *ke = eq; while (ke > k && (ke[-1] == ' ' || ke[-1] == '\t')) ke--;
        char *v = eq + 1; while (*v == ' ' || *v == '\t') v++;
        rf_push(f, strndup(k, ke - k), strdup(v)); free(l);
    }
    return f;
}
static char *read_file(const char *path, size_t *len)
{
    FILE *fp = path ? fopen(path, "rb") : NULL; SB b = {0}; char t[4096]; size_t n;
    if (!fp) return NULL;
    sb_add(&b, "");
    while ((n = fread(t, 1, sizeof t, fp)) > 0) sb_addn(&b, t, n);
    fclose(fp);
    if (len) *len = b.n;
    return b.p;
}
static const char *rf_path(void) { const char *p = getenv("DUTUTIL_ROUTER"); return p && *p ? p : NULL; }
static RF *rf_load(void)
{
    char *d = read_file(rf_path(), NULL); RF *f = d ? rf_parse(d) : NULL; free(d); return f;
}
static void rf_free(RF *f)
{
    if (!f) return;
    for (int i = 0; i < f->n; i++) { free(f->k[i]); free(f->v[i]); }
    free(f->k); free(f->v); free(f);
}
static const char *rf_get(RF *f, const char *k)
{
    for (int i = 0; f && i < f->n; i++) if (f->k[i] && !strcmp(f->k[i], k)) return f->v[i];
    return NULL;
}
static const char *rf_sub(RF *f, const char *k, const char *sub)
{
    char t[320]; snprintf(t, sizeof t, "%s.%s", k, sub); return rf_get(f, t);
}
static void rf_set(RF *f, const char *k, const char *v)   /* v NULL deletes; one value, one line */
{
    int hit = 0;
    for (int i = 0; i < f->n; i++) if (f->k[i] && !strcmp(f->k[i], k)) {
        if (!v || hit) { free(f->k[i]); free(f->v[i]); f->k[i] = f->v[i] = NULL; continue; }
        free(f->v[i]); f->v[i] = strdup(v); hit = i + 1;
    }
    if (v && !hit) { rf_push(f, strdup(k), strdup(v)); hit = f->n; }
    for (char *p = hit ? f->v[hit - 1] : NULL; p && *p; p++) if (*p == '\n' || *p == '\r') *p = ' ';
}
static void rf_setf(RF *f, const char *k, const char *fmt, ...)
{
    char t[64]; va_list ap; va_start(ap, fmt); vsnprintf(t, sizeof t, fmt, ap); va_end(ap); rf_set(f, k, t);
}
static void rf_del_prefix(RF *f, const char *pre)
{
    for (int i = 0; i < f->n; i++)
        if (f->k[i] && !strncmp(f->k[i], pre, strlen(pre))) { free(f->k[i]); free(f->v[i]); f->k[i] = f->v[i] = NULL; }
}
static int rf_save(RF *f)
{
    const char *path = rf_path(); char tmp[4096]; FILE *fp; int ok;
    if (!path) return R_OPENFAIL;
    snprintf(tmp, sizeof tmp, "%s.tmp%d", path, (int)getpid());
    if (!(fp = fopen(tmp, "wb"))) return R_OPENFAIL;
    for (int i = 0; i < f->n; i++)
        if (f->k[i]) fprintf(fp, "%s=%s\n", f->k[i], f->v[i]);
        else if (f->v[i]) fprintf(fp, "%s\n", f->v[i]);
    ok = !ferror(fp); ok &= !fclose(fp);
    if (!ok || rename(tmp, path)) { remove(tmp); return R_RWFAIL; }
    return 0;
}

/* ---------- values ---------- */
static int ip4(const char *s, unsigned *out)   /* dotted quad -> network order as the wrapper reads it */
{
    unsigned a[4]; char c;
    if (!s || sscanf(s, "%u.%u.%u.%u%c", &a[0], &a[1], &a[2], &a[3], &c) != 4) return 0;
    for (int i = 0; i < 4; i++) if (a[i] > 255) return 0;
    *out = a[0] | a[1] << 8 | a[2] << 16 | a[3] << 24;
    return 1;
}
static unsigned long long num(const char *s)
{
    unsigned ip;
    if (!s) return 0;
    while (isspace((unsigned char)*s)) s++;
    if (ip4(s, &ip)) return ip;
    if (!strncasecmp(s, "true", 4)) return 1;
    return (s[0] == '0' && (s[1] == 'x' || s[1] == 'X')) ? strtoull(s, NULL, 16) : strtoull(s, NULL, 10);
}
static void keyof(const char *fn, char *out)   /* first _Get/_Set word removed */
{
    for (const char *p = fn; (p = strchr(p, '_')); p++)
        if ((!strncasecmp(p + 1, "get", 3) || !strncasecmp(p + 1, "set", 3)) && (p[1] == 'G' || p[1] == 'S' ||
            p[1] == 'g' || p[1] == 's') && (isupper((unsigned char)p[4]) || p[4] == '_')) {
            const char *rest = p + 4 + (p[4] == '_');
            sprintf(out, "%.*s%s", (int)(p - fn + 1), fn, rest);
            return;
        }
    strcpy(out, fn);
}
static int put_text(const char *v, char *buf, long len, unsigned *need, int hasneed)
{
    size_t n = strlen(v) + 1;
    if (need) *need = (unsigned)n;
    if (hasneed && !buf) return 0;                       /* size query: NULL buffer only */
    if (!buf || len <= 0 || (size_t)len < n) return R_TOOSMALL;
    memcpy(buf, v, n);
    return 0;
}
static char *esc(const unsigned char *d, size_t n)   /* file contents -> one line */
{
    SB b = {0}; sb_add(&b, "");
    for (size_t i = 0; i < n; i++) {
        unsigned char c = d[i];
        if (c == '\\') sb_add(&b, "\\\\");
        else if (c == '\n') sb_add(&b, "\\n");
        else if (c == '\r') sb_add(&b, "\\r");
        else if (c == '\t') sb_add(&b, "\\t");
        else if (c < 0x20 || c == 0x7f) sb_fmt(&b, "\\x%02x", c);
        else sb_addn(&b, (const char *)&c, 1);
    }
    return b.p;
}
static char *unesc(const char *s, size_t *n)
{
    char *o = malloc(strlen(s) + 1), *q = o;
    for (; *s; s++) {
        if (*s != '\\' || !s[1]) { *q++ = *s; continue; }
        s++;
        if (*s == 'n') *q++ = '\n'; else if (*s == 'r') *q++ = '\r'; else if (*s == 't') *q++ = '\t';
        else if (*s == 'x' && isxdigit((unsigned char)s[1]) && isxdigit((unsigned char)s[2])) {
            char h[3] = {s[1], s[2], 0}; *q++ = (char)strtol(h, NULL, 16); s += 2;
        } else *q++ = *s;
    }
    *n = q - o; *q = 0;
    return o;
}

/* ---------- logging, last result, HTTP tracking ---------- */
static const struct { int c; const char *t; } ET[] = {
    {0, "Success"}, {-1, "Failed"}, {-2, "Invalid handle"}, {-3, "Invalid value"},
    {-9, "Couldn't connect to the router"}, {-13, "Operation timed out"}, {-25, "Not logged in"},
    {-27, "Unable to parse the JSON"}, {-28, "File open failed"}, {-29, "File operation failed"},
    {-30, "File transfer aborted"}, {-32, "Data not found"}, {-42, "Login failed: wrong account or password"},
    {-46, "Login locked"}, {-48, "No login"}, {-51, "Buffer too small"}, {-52, "No data"},
    {-66, "File read/write error"},
};
static const char *errtext(int c)
{
    for (size_t i = 0; i < sizeof ET / sizeof *ET; i++) if (ET[i].c == c) return ET[i].t;
    return "Unknown error";
}
static void logline(const char *fmt, ...)
{
    char m[512]; va_list ap; LogCB cb;
    va_start(ap, fmt); vsnprintf(m, sizeof m, fmt, ap); va_end(ap);
    pthread_mutex_lock(&lmu);
    cb = g_logcb;
    if (g_logpath) {
        FILE *fp = fopen(g_logpath, "a");
        if (fp) {
            char ts[32]; time_t t = time(NULL); strftime(ts, sizeof ts, "%Y-%m-%d %H:%M:%S", localtime(&t));
            fprintf(fp, "%s %s\n", ts, m); fclose(fp);
        }
    }
    pthread_mutex_unlock(&lmu);
    if (g_debug) fprintf(stderr, "[DUTUtil] %s\n", m);
    if (cb) cb(m);
}
H *hh(void *p) { H *h = p; return h && h->magic == MAGIC ? h : NULL; }
int fin(H *h, const char *fn, int r, int talked)
{
    if (h && h->kind == K_HANDLE) {
        h->last = r;
        if (talked && h->track && h->tcb) {
            char d[32]; int n = snprintf(d, sizeof d, "result=%d", r);
            h->tcb(h, 0 /* TEXT */, (char *)fn, d, (unsigned)n, h->user);
        }
    }
    logline("%s: %d (%s)", fn, r, errtext(r));
    return r;
}

/* ---------- reaching the router ---------- */
static int reach(H *h, RF *rf, int fl)
{
    if (h->kind == K_LOCAL) return 0;
    if (!rf) return R_NOCONNECT;
    const char *ip = rf_get(rf, "ip"), *port = rf_get(rf, "port");
    unsigned proto = (unsigned)num(rf_get(rf, "protocol"));
    unsigned p = port ? (unsigned)num(port) : proto ? 443 : 80;
    if (!ip || !h->ip || strcasecmp(ip, h->ip) || p != h->port || proto != h->proto) return R_NOCONNECT;
    if (h->kind == K_HANDLE && !(fl & F_NOLOGIN) && !h->logged) return R_NOTLOGGED;
    return 0;
}
/* read-only call: handle, router file, reach */
static int look(void *hp, H **h, RF **rf, int fl)
{
    *rf = NULL;
    if (!(*h = hh(hp))) return R_BADHANDLE;
    *rf = rf_load();
    return reach(*h, *rf, fl);
}
static int done(H *h, const char *fn, RF *rf, int r) { rf_free(rf); return fin(h, fn, r, h != NULL); }
/* writing call: the same under the write lock; wend saves (and records last_action when act) */
static int wbegin(void *hp, H **h, RF **rf, int fl)
{
    pthread_mutex_lock(&mu);
    int r = look(hp, h, rf, fl);
    return !r && !*rf ? R_OPENFAIL : r;
}
static int wend(H *h, const char *fn, RF *rf, int r, int act)
{
    if (!r) { if (act) rf_set(rf, "last_action", fn); r = rf_save(rf); }
    pthread_mutex_unlock(&mu);
    return done(h, fn, rf, r);
}

static const char *item(const char *s, char *name, size_t max)   /* "xyz,..." -> name, rest */
{
    size_t n = strcspn(s, ","); snprintf(name, max, "%.*s", (int)n, s); return s[n] ? s + n + 1 : s + n;
}
int rget(void *hp, const char *fn, int fl, char *buf, long len, unsigned *need, const char *outs, ...)
{
    H *h; RF *rf; char key[160], name[64]; int found = 0, nouts = 0;
    int r = look(hp, &h, &rf, fl);
    if (!r) {
        va_list ap; va_start(ap, outs); keyof(fn, key);
        for (const char *s = outs; *s; nouts++) {
            char t = *s; s = item(s + 1, name, sizeof name);
            void *p = va_arg(ap, void *); const char *v = rf_sub(rf, key, name);
            unsigned long long x = num(v); found += v != NULL;
            if (!p) continue;
            if (t == 'u') *(unsigned *)p = (unsigned)x; else if (t == 'i') *(int *)p = (int)x;
            else if (t == 'q') *(unsigned long long *)p = x; else *(unsigned char *)p = (unsigned char)x;
        }
        va_end(ap);
        if (fl & F_TEXT) { const char *v = rf_get(rf, key); r = v ? put_text(v, buf, len, need, fl & F_NEED) : R_NOTFOUND; }
        else if (nouts && !found) r = R_NOTFOUND;
    }
    if (fl & F_NOFIN) { rf_free(rf); return r; }
    return done(h, fn, rf, r);
}
int rput(void *hp, const char *fn, int fl, const char *spec, ...)
{
    H *h; RF *rf; char key[160], name[64], sk[240], nb[32]; SB js = {0};
    int r = wbegin(hp, &h, &rf, fl);
    if (!r) {
        va_list ap; va_start(ap, spec); keyof(fn, key);
        for (const char *s = spec; *s;) {
            char t = s[0], m = s[1]; const char *v = NULL; s = item(s + 2, name, sizeof name);
            if (t == 's') v = va_arg(ap, const char *);
            else if (t == 'q') { snprintf(nb, sizeof nb, "%llu", va_arg(ap, unsigned long long)); v = nb; }
            else if (t == 'u') { snprintf(nb, sizeof nb, "%u", va_arg(ap, unsigned)); v = nb; }
            else { snprintf(nb, sizeof nb, "%d", va_arg(ap, int)); v = nb; }
            snprintf(sk, sizeof sk, "%s.%s", key, name);
            if (m == 'T' && v) rf_set(rf, key, v);
            else if (m == 'K' && v) rf_set(rf, sk, v);
            else if (m == 'J') {
                sb_add(&js, js.n ? ",\"" : "{\""); sb_add(&js, name); sb_add(&js, "\":");
                if (!v) sb_add(&js, "null"); else if (t == 's') sb_jstr(&js, v); else sb_add(&js, v);
            }
        }
        va_end(ap);
        if (js.n) { sb_add(&js, "}"); rf_set(rf, key, js.p); free(js.p); }
    }
    if (fl & F_NOFIN) {
        if (!r) { if (fl & F_ACT) rf_set(rf, "last_action", fn); r = rf_save(rf); }
        pthread_mutex_unlock(&mu); rf_free(rf); return r;
    }
    return wend(h, fn, rf, r, fl & F_ACT);
}

/* ---------- session ---------- */
EXPORT void *DUTUtil_Init(const char *hostIP, int hostPort, int protocolType, void *userData)
{
    H *h = calloc(1, sizeof *h);
    h->magic = MAGIC; h->kind = K_HANDLE; h->ip = hostIP ? strdup(hostIP) : NULL;
    h->port = hostPort; h->proto = protocolType; h->user = userData; h->timeout = 10;
    fin(h, __func__, 0, 0);
    return h;
}
EXPORT void DUTUtil_FreeHandle(void *handle)
{
    H *h = hh(handle);
    if (!h || h->kind != K_HANDLE) return;
    h->magic = 0; free(h->ip); free(h->ca); free(h);
}
EXPORT int DUTUtil_HostAddress(void *handle, const char *HostIP, unsigned int HostPort, unsigned int ProtocolType)
{
    H *h = hh(handle); int r = h ? R_INVALID : R_BADHANDLE;
    if (h && HostIP && *HostIP) {
        if (!h->ip || strcasecmp(h->ip, HostIP) || h->port != HostPort || h->proto != ProtocolType) h->logged = 0;
        free(h->ip); h->ip = strdup(HostIP); h->port = HostPort; h->proto = ProtocolType; r = 0;
    }
    return fin(h, __func__, r, 0);
}
EXPORT int DUTUtil_ConnectTimeout(void *handle, unsigned int timeout_sec)
{
    H *h = hh(handle); if (h) h->timeout = timeout_sec;
    return fin(h, __func__, h ? 0 : R_BADHANDLE, 0);
}
static char *jfield(const char *j, const char *name)   /* a string member of a flat JSON object */
{
    char pat[64]; snprintf(pat, sizeof pat, "\"%s\"", name);
    const char *s = j ? strstr(j, pat) : NULL;
    if (!s) return NULL;
    for (s += strlen(pat); isspace((unsigned char)*s); s++);
    if (*s++ != ':') return NULL;
    while (isspace((unsigned char)*s)) s++;
    if (*s++ != '"') return NULL;
    char *o = malloc(strlen(s) + 1), *q = o;
    for (; *s && *s != '"'; s++) { if (*s == '\\' && s[1]) s++; *q++ = *s; }
    *q = 0;
    return o;
}
static char *b64(const char *s)
{
    static const char T[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    size_t n = strlen(s); char *o = malloc(4 * ((n + 2) / 3) + 1), *q = o;
    for (size_t i = 0; i < n; i += 3) {
        unsigned v = (unsigned char)s[i] << 16 | (i + 1 < n ? (unsigned char)s[i + 1] << 8 : 0) | (i + 2 < n ? (unsigned char)s[i + 2] : 0);
        *q++ = T[v >> 18 & 63]; *q++ = T[v >> 12 & 63];
        *q++ = i + 1 < n ? T[v >> 6 & 63] : '='; *q++ = i + 2 < n ? T[v & 63] : '=';
    }
    *q = 0;
    return o;
}
static int same(const char *a, const char *b) { return a && b && !strcmp(a, b); }
static int login(void *handle, const char *fn, const char *user, const char *pass, const char *json, unsigned char *auth_base)
{
    H *h; RF *rf; int r = look(handle, &h, &rf, F_NOLOGIN);
    if (!r && json) {
        const char *fu = rf_get(rf, "user"), *fp = rf_get(rf, "password"), *ft = rf_get(rf, "token");
        char *un = jfield(json, "username"), *tok = jfield(json, "token"), *ab = jfield(json, "auth_base64"), *mine = NULL;
        if (fu && fp) { char up[512]; snprintf(up, sizeof up, "%s:%s", fu, fp); mine = b64(up); }
        int ok = (!un || same(un, fu)) && (same(tok, ft) || same(ab, ft) || same(ab, mine));
        r = ok ? 0 : R_ACCOUNT;
        free(un); free(tok); free(ab); free(mine);
    } else if (!r) {
        r = same(user, rf_get(rf, "user")) && same(pass, rf_get(rf, "password")) ? 0 : R_ACCOUNT;
        if (!r && auth_base) *auth_base = (unsigned char)num(rf_get(rf, "auth_base"));
    } else if (r == R_BADHANDLE) return done(NULL, fn, rf, r);
    if (r != R_NOCONNECT) h->logged = !r;
    return done(h, fn, rf, r);
}
EXPORT int DUTUtil_Authorization(void *handle, const char *userid, const char *passwd)
{ return login(handle, __func__, userid, passwd, NULL, NULL); }
EXPORT int DUTUtil_AuthorizationExt(void *handle, const char *userid, const char *passwd, unsigned char *auth_base)
{ return login(handle, __func__, userid, passwd, NULL, auth_base); }
EXPORT int DUTUtil_AuthorizationWithToken(void *handle, const char *jsonBuffer)
{ return jsonBuffer ? login(handle, __func__, NULL, NULL, jsonBuffer, NULL) : fin(hh(handle), __func__, R_INVALID, 0); }
EXPORT int DUTUtil_GetLastError(void *handle, int *dut_result_code, int *curl_result_code, int *dut_set_status_code)
{
    H *h = hh(handle);
    if (!h) return fin(NULL, __func__, R_BADHANDLE, 0);
    int l = h->last;
    if (dut_result_code) *dut_result_code = l;
    if (curl_result_code) *curl_result_code = l == R_NOCONNECT ? 7 /* CURLE_COULDNT_CONNECT */ : 0;
    if (dut_set_status_code) *dut_set_status_code = l == R_NOCONNECT ? 0 : l == R_ACCOUNT || l == R_NOTLOGGED ? 401 : 200;
    logline("%s: %d (last %d)", __func__, 0, l);
    return 0;
}
static int chlogin(void *handle, const char *fn, const char *cu, const char *cp, const char *nu, const char *np)
{
    H *h; RF *rf; int r = wbegin(handle, &h, &rf, 0);
    if (!r && (!nu || !*nu || !np || !*np)) r = R_INVALID;
    if (!r && cu && !(same(cu, rf_get(rf, "user")) && same(cp, rf_get(rf, "password")))) r = R_ACCOUNT;
    if (!r) { rf_set(rf, "user", nu); rf_set(rf, "password", np); }
    return wend(h, fn, rf, r, 0);
}
EXPORT int DUT_ChangeLoginAccount(void *handle, const char *new_username, const char *new_password)
{ return chlogin(handle, __func__, NULL, NULL, new_username, new_password); }
EXPORT int DUT_RT_ChangeLoginAccount(void *handle, const char *new_username, const char *new_password)
{ return chlogin(handle, __func__, NULL, NULL, new_username, new_password); }
EXPORT int DUT_RT_SetAuthChangeLoginAccount(void *handle, const char *cur_username, const char *cur_passwd, const char *new_username, const char *new_passwd)
{ return chlogin(handle, __func__, cur_username ? cur_username : "", cur_passwd, new_username, new_passwd); }
EXPORT void *DUTUtil_GetUserData(void *handle)
{
    H *h = hh(handle); logline("%s", __func__); return h ? h->user : NULL;
}
EXPORT int DUTUtil_SetUserData(void *handle, void *userdata)
{
    H *h = hh(handle); if (h) h->user = userdata;
    return fin(h, __func__, h ? 0 : R_BADHANDLE, 0);
}
EXPORT int DUTUtil_SetCAInfoPath(void *handle, const char *ca_info_path)
{
    H *h = hh(handle);
    if (h) { free(h->ca); h->ca = ca_info_path && *ca_info_path ? strdup(ca_info_path) : NULL; }
    return fin(h, __func__, h ? 0 : R_BADHANDLE, 0);
}
EXPORT int DUTUtil_HTTPTrack(void *handle, unsigned int bufferLength)
{
    H *h = hh(handle); if (h) h->track = bufferLength != 0;
    return fin(h, __func__, h ? 0 : R_BADHANDLE, 0);
}
EXPORT int DUTUtil_HTTPTrackEvent(void *handle, TrackCB httpTrackCB)
{
    H *h = hh(handle); if (h) h->tcb = httpTrackCB;
    return fin(h, __func__, h ? 0 : R_BADHANDLE, 0);
}

/* ---------- library utilities ---------- */
EXPORT void DUTUtil_SetLogCallbackFunction(LogCB logCallbackFunctionCB)
{
    pthread_mutex_lock(&lmu);
    g_logcb = logCallbackFunctionCB;
    pthread_mutex_unlock(&lmu);
    logline("%s", __func__);
}
EXPORT void DUTUtil_Debug(int enable) { g_debug = enable != 0; logline("%s: %d", __func__, enable); }
EXPORT int DUTUtil_SetMessageLogPath(const char *log_path)
{
    int r = 0; struct stat st; char *p = NULL;
    if (log_path && *log_path) {
        if (!stat(log_path, &st) && S_ISDIR(st.st_mode)) { p = malloc(strlen(log_path) + 16); sprintf(p, "%s/DUTUtil.log", log_path); }
        else p = strdup(log_path);
        FILE *fp = fopen(p, "a");
        if (fp) fclose(fp); else { free(p); p = NULL; r = R_OPENFAIL; }
    }
    pthread_mutex_lock(&lmu);
    if (!r) { free(g_logpath); g_logpath = p; }
    pthread_mutex_unlock(&lmu);
    return fin(NULL, __func__, r, 0);
}
EXPORT void *DUTUtil_StrError(int code) { logline("%s: %d", __func__, code); return (void *)errtext(code); }
EXPORT void *DUTUtil_LibVersionText(void) { logline("%s", __func__); return (void *)"1.0.0 (DUTUtil stand-in, router file)"; }
EXPORT void *DUTUtil_InetNtoA(unsigned int inaddr, void *aa)
{
    static __thread char own[16]; char *o = aa ? aa : own;
    snprintf(o, 16, "%u.%u.%u.%u", inaddr & 255, inaddr >> 8 & 255, inaddr >> 16 & 255, inaddr >> 24);
    logline("%s: %s", __func__, o);
    return o;
}
EXPORT unsigned int DUTUtil_InetAtoN(const char *inaddr)
{
    unsigned v; if (!ip4(inaddr, &v)) v = 0xFFFFFFFFu;   /* INADDR_NONE */
    logline("%s: %u", __func__, v);
    return v;
}
static const char *jws(const char *s) { while (*s == ' ' || *s == '\t' || *s == '\n' || *s == '\r') s++; return s; }
static const char *jval(const char *s, int d);
static const char *jstring(const char *s)
{
    for (s++; *s != '"'; s++) {
        if (!*s || (unsigned char)*s < 0x20) return NULL;
        if (*s != '\\') continue;
        s++;
        if (*s == 'u') { for (int i = 1; i <= 4; i++) if (!isxdigit((unsigned char)s[i])) return NULL; s += 4; }
        else if (!*s || !strchr("\"\\/bfnrt", *s)) return NULL;
    }
    return s + 1;
}
static const char *digits(const char *s) { if (!isdigit((unsigned char)*s)) return NULL; while (isdigit((unsigned char)*s)) s++; return s; }
static const char *jnumber(const char *s)
{
    if (*s == '-') s++;
    if (*s == '0') s++; else if (!(s = digits(s))) return NULL;
    if (*s == '.' && !(s = digits(s + 1))) return NULL;
    if (*s == 'e' || *s == 'E') { s++; if (*s == '+' || *s == '-') s++; if (!(s = digits(s))) return NULL; }
    return s;
}
static const char *jval(const char *s, int d)
{
    s = jws(s);
    if (d > 256) return NULL;
    if (*s == '{' || *s == '[') {
        char close = *s == '{' ? '}' : ']';
        s = jws(s + 1);
        if (*s == close) return s + 1;
        for (;;) {
            if (close == '}') {
                if (*s != '"' || !(s = jstring(s))) return NULL;
                s = jws(s);
                if (*s++ != ':') return NULL;
            }
            if (!(s = jval(s, d + 1))) return NULL;
            s = jws(s);
            if (*s == ',') { s = jws(s + 1); continue; }
            return *s == close ? s + 1 : NULL;
        }
    }
    if (*s == '"') return jstring(s);
    if (!strncmp(s, "true", 4)) return s + 4;
    if (!strncmp(s, "false", 5)) return s + 5;
    if (!strncmp(s, "null", 4)) return s + 4;
    return jnumber(s);
}
EXPORT unsigned int DUTUtil_IsJsonValid(const char *json)
{
    const char *e = json ? jval(json, 0) : NULL;
    int r = !json ? R_INVALID : e && !*jws(e) ? 1 : R_BADJSON;
    logline("%s: %d", __func__, r);
    return (unsigned)r;
}

/* ---------- records laid out as the C# structs (Pack = 1) ---------- */
#pragma pack(push, 1)
typedef struct { unsigned char r[16]; } WEBDAV;
typedef struct {
    unsigned PktInfoLevel, ExtendCap, RtInfo, WiFiSetting;
    char LabelMac[18], OdmPid[32], ExtendNo[32], ProductID[32];
    struct {
        unsigned ip; unsigned short extend_cap;
        struct { char PrinterInfo[128], SSID[32], NetMask[32], ProductID[32], FirmwareVersion[16];
                 unsigned char OperationMode, MacAddress[6], sw_mode; } pkt;
        struct { unsigned short MagicWord, ExtendCap; WEBDAV webdav;
                 struct { WEBDAV wt; struct { unsigned char EnableLed, EnableBuzz, r[14]; } hw;
                          struct { unsigned char ROG, AiHOME, AiProt, AVS, r[12]; } sw; } dev;
                 unsigned char Reserved[128]; unsigned short AppHttpPort; unsigned char AppAPILevel, EnableAAE,
                 AAEDeviceID[64], Label_MacAddress[6]; } st;
    } d;
} APPINFO;
typedef struct { void *reserved; char ssid[68]; unsigned channel; int band, auth, encrypt, singal;
                 unsigned char bssid[8]; int wireless_mode, connect_status; } SCANRES;
typedef struct { int auth, encrypt, use_wepkey_index; char ssid[68], wpakey[68]; unsigned char wepkey[128]; } APINFO;
typedef struct { int auth, encrypt, hidden_ssid, use_wepkey_index; char ssid[68]; unsigned char bssid[8];
                 char wpakey[68]; unsigned char wepkey[128]; } PAPINFO;
typedef struct { unsigned char cloud_type; char username[132], password[132]; unsigned char sync_rule;
                 char sync_path[4100]; unsigned char enable, sync_status; unsigned disk_used_space;
                 char log_message[1028]; } SSINFO;
#pragma pack(pop)
_Static_assert(sizeof(APPINFO) == 654 && sizeof(APINFO) == 276 && sizeof(PAPINFO) == 288 && sizeof(SSINFO) == 5400, "layout");

/* field tables: key, fallback key, type (u 32-bit, i int, w 16-bit, b byte, s text, a byte text, m MAC,
   p IPv4 address), offset, size */
typedef struct { const char *k, *alt; char t; unsigned short off, len; } FLD;
#define FA(k, alt, t, m) {k, alt, t, offsetof(APPINFO, m), sizeof(((APPINFO *)0)->m)}
static const FLD AF[] = {
    FA("PktInfoLevel", 0, 'u', PktInfoLevel), FA("ExtendCap", 0, 'u', ExtendCap), FA("RtInfo", 0, 'u', RtInfo),
    FA("WiFiSetting", 0, 'u', WiFiSetting), FA("LabelMac", 0, 's', LabelMac), FA("OdmPid", 0, 's', OdmPid),
    FA("ExtendNo", 0, 's', ExtendNo), FA("ProductID", 0, 's', ProductID), FA("ip", 0, 'p', d.ip),
    FA("extend_cap", 0, 'w', d.extend_cap), FA("PrinterInfo", 0, 's', d.pkt.PrinterInfo), FA("SSID", 0, 's', d.pkt.SSID),
    FA("NetMask", 0, 's', d.pkt.NetMask), FA("pkt_get_info.ProductID", "ProductID", 's', d.pkt.ProductID),
    FA("FirmwareVersion", 0, 's', d.pkt.FirmwareVersion), FA("OperationMode", 0, 'b', d.pkt.OperationMode),
    FA("MacAddress", 0, 'm', d.pkt.MacAddress), FA("sw_mode", 0, 'b', d.pkt.sw_mode),
    FA("MagicWord", 0, 'w', d.st.MagicWord), FA("storage_info.ExtendCap", "ExtendCap", 'w', d.st.ExtendCap),
    FA("EnableLed", 0, 'b', d.st.dev.hw.EnableLed), FA("EnableBuzz", 0, 'b', d.st.dev.hw.EnableBuzz),
    FA("ROGAPILevel", 0, 'b', d.st.dev.sw.ROG), FA("AiHOMEAPILevel", 0, 'b', d.st.dev.sw.AiHOME),
    FA("AiProtectionAPILevel", 0, 'b', d.st.dev.sw.AiProt), FA("AVSAPILevel", 0, 'b', d.st.dev.sw.AVS),
    FA("AppHttpPort", 0, 'w', d.st.AppHttpPort), FA("AppAPILevel", 0, 'b', d.st.AppAPILevel),
    FA("EnableAAE", 0, 'b', d.st.EnableAAE), FA("AAEDeviceID", 0, 'a', d.st.AAEDeviceID),
    FA("Label_MacAddress", 0, 'm', d.st.Label_MacAddress),
};
#define FS(k, t, m) {k, 0, t, offsetof(SCANRES, m), sizeof(((SCANRES *)0)->m)}
static const FLD SF[] = {
    FS("ssid", 's', ssid), FS("channel", 'u', channel), FS("band", 'i', band), FS("auth", 'i', auth),
    FS("encrypt", 'i', encrypt), FS("singal", 'i', singal), FS("bssid", 'm', bssid),
    FS("wireless_mode", 'i', wireless_mode), FS("connect_status", 'i', connect_status),
};
#define FY(k, t, m) {k, 0, t, offsetof(SSINFO, m), sizeof(((SSINFO *)0)->m)}
static const FLD YF[] = {
    FY("cloud_type", 'b', cloud_type), FY("username", 's', username), FY("password", 's', password),
    FY("sync_rule", 'b', sync_rule), FY("sync_path", 's', sync_path), FY("enable", 'b', enable),
    FY("sync_status", 'b', sync_status), FY("disk_used_space", 'u', disk_used_space), FY("log_message", 's', log_message),
};
#define N(a) (int)(sizeof a / sizeof *a)

static int mac6(const char *s, unsigned char *o)   /* "aa:bb:cc:dd:ee:ff" -> 6 bytes; chars read or 0 */
{
    unsigned m[6]; int used = 0;
    if (sscanf(s, "%2x%*1[:-]%2x%*1[:-]%2x%*1[:-]%2x%*1[:-]%2x%*1[:-]%2x%n", &m[0], &m[1], &m[2], &m[3], &m[4], &m[5], &used) < 6 || !used) return 0;
    for (int i = 0; i < 6; i++) o[i] = (unsigned char)m[i];
    return used;
}
static int fill(RF *rf, const char *pre, const FLD *f, int n, void *base)
{
    int found = 0; char k[256];
    for (int i = 0; i < n; i++) {
        snprintf(k, sizeof k, "%s%s", pre, f[i].k);
        const char *v = rf_get(rf, k);
        if (!v && f[i].alt) { snprintf(k, sizeof k, "%s%s", pre, f[i].alt); v = rf_get(rf, k); }
        if (!v) continue;
        char *p = (char *)base + f[i].off; unsigned long long x = num(v); found++;
        switch (f[i].t) {
        case 'u': case 'i': case 'p': { unsigned u = (unsigned)x; memcpy(p, &u, 4); break; }
        case 'w': { unsigned short w = (unsigned short)x; memcpy(p, &w, 2); break; }
        case 'b': *p = (char)x; break;
        case 's': snprintf(p, f[i].len, "%s", v); break;
        case 'a': strncpy(p, v, f[i].len); break;
        case 'm': mac6(v, (unsigned char *)p); break;
        }
    }
    return found;
}

/* ---------- finding the router ---------- */
EXPORT int DUTUtil_RT_GetInfo(const char *HostIP, unsigned int HostPort, unsigned int ProtocolType, unsigned int timeout_sec, void *pInBuffer)
{
    H *h = HOSTH(HostIP, HostPort, ProtocolType); RF *rf; APPINFO a;
    int r = look(h, &h, &rf, 0);
    if (!r && !pInBuffer) r = R_INVALID;
    if (!r) {
        memset(&a, 0, sizeof a);
        if (fill(rf, "", AF, N(AF), &a)) memcpy(pInBuffer, &a, sizeof a); else r = R_NOTFOUND;
    }
    rf_free(rf);
    return fin(h, __func__, r, 0);
}
/* discovery answer: [] or [{the router's APP_GET_INFO fields that the file holds}] */
static int discover(const char *fn, unsigned transmits, const char *bcast, char *buf, unsigned len, unsigned *flag)
{
    RF *rf = rf_load(); SB b = {0}; unsigned ip, bc = 0xFFFFFFFFu, mask = 0x00FFFFFFu;
    int r = bcast && !ip4(bcast, &bc) ? R_INVALID : 0;
    sb_add(&b, "[");
    if (!r && transmits && rf && ip4(rf_get(rf, "ip"), &ip)) {
        ip4(rf_get(rf, "NetMask"), &mask);
        if (bc == 0xFFFFFFFFu || (ip & mask) == (bc & mask)) {
            for (int i = 0; i < N(AF); i++) {
                const char *v = rf_get(rf, AF[i].k);
                if (!v) continue;
                sb_add(&b, b.n > 1 ? ",\"" : "{\""); sb_add(&b, AF[i].k); sb_add(&b, "\":");
                if (strchr("sapm", AF[i].t)) sb_jstr(&b, v); else sb_fmt(&b, "%llu", num(v));
            }
            sb_add(&b, "}");
        }
    }
    sb_add(&b, "]");
    if (!r) r = put_text(b.p, buf, len, flag, 1);
    free(b.p); rf_free(rf);
    return fin(NULL, fn, r, 0);
}
EXPORT int DUTUtil_InfosvDiscover(unsigned int waitfor_msec, char *infobufptr, unsigned int length, unsigned int *neededLength)
{ return discover(__func__, 1, NULL, infobufptr, length, neededLength); }
EXPORT int DUTUtil_InfosvDiscovers(unsigned int waitfor_msec, unsigned int transmits, char *infobufptr, unsigned int length, unsigned int *neededLength)
{ return discover(__func__, transmits, NULL, infobufptr, length, neededLength); }
EXPORT int DUTUtil_InfosvDiscoverBySubnet(unsigned int waitfor_msec, unsigned int transmits, const char *broadcast_ip, char *infobufptr, unsigned int length, unsigned int *neededLength)
{ return discover(__func__, transmits, broadcast_ip ? broadcast_ip : "", infobufptr, length, neededLength); }

/* ---------- site survey, parent AP, repeater ---------- */
EXPORT int DUT_GetAPList(void *handle, void *ptr, unsigned int allocat_mem_length, unsigned int *result_cnt)
{
    H *h; RF *rf; char pre[32], k[48]; unsigned n = 0, cap = allocat_mem_length / sizeof(SCANRES);
    int r = look(handle, &h, &rf, 0);
    for (; !r; n++) {
        snprintf(pre, sizeof pre, "ap.%u.", n); snprintf(k, sizeof k, "%sssid", pre);
        if (!rf_get(rf, k)) break;
        if (ptr && n < cap) { SCANRES *s = (SCANRES *)ptr + n; memset(s, 0, sizeof *s); fill(rf, pre, SF, N(SF), s); }
    }
    if (!r && result_cnt) *result_cnt = n;
    if (!r && (n > cap || (n && !ptr))) r = R_TOOSMALL;
    return done(h, __func__, rf, r);
}
/* 1 when the parent AP is in the survey and its passphrase (ap.<n>.key) matches, else -1 */
static int pap_ok(RF *rf, const PAPINFO *p)
{
    char k[48], ssid[69], wpa[69], wep[129];
    snprintf(ssid, sizeof ssid, "%.68s", p->ssid); snprintf(wpa, sizeof wpa, "%.68s", p->wpakey);
    memcpy(wep, p->wepkey, 128); wep[128] = 0;
    for (unsigned n = 0;; n++) {
        snprintf(k, sizeof k, "ap.%u.ssid", n);
        const char *s = rf_get(rf, k);
        if (!s) return -1;
        if (!*ssid || strcmp(s, ssid)) continue;
        snprintf(k, sizeof k, "ap.%u.key", n);
        const char *key = rf_get(rf, k);
        return !key || !*key || !strcmp(key, wpa) || !strcmp(key, wep) ? 1 : -1;
    }
}
EXPORT int DUT_CheckPAPAuth(void *handle, int band, int channel, void *ptr)
{
    H *h; RF *rf; int r = wbegin(handle, &h, &rf, 0);
    if (!r && !ptr) r = R_INVALID;
    if (!r) rf_setf(rf, "DUT_CheckPAPAuthResult.result", "%d", pap_ok(rf, ptr));
    return wend(h, __func__, rf, r, 1);
}
static int setup(void *handle, const char *fn, const PAPINFO *p0, const PAPINFO *p1, const APINFO *a0, const APINFO *a1, const char *u, const char *pw)
{
    H *h; RF *rf; SB b = {0}; char t[70];
    int r = wbegin(handle, &h, &rf, 0);
    if (!r && (!p0 || !p1)) r = R_INVALID;
    if (!r) {
        const void *x[4] = {p0, p1, a0, a1}; const char *nm[4] = {"pap0", "pap1", "ap0", "ap1"};
        for (int i = 0; i < 4 && x[i]; i++) {
            snprintf(t, sizeof t, "%.68s", i < 2 ? ((const PAPINFO *)x[i])->ssid : ((const APINFO *)x[i])->ssid);
            sb_add(&b, i ? ",\"" : "{\""); sb_add(&b, nm[i]); sb_add(&b, "\":"); sb_jstr(&b, t);
        }
        sb_add(&b, "}"); rf_set(rf, fn, b.p); free(b.p);
        rf_set(rf, "DUT_DetectPAPConnected.pap0", pap_ok(rf, p0) > 0 ? "1" : "0");
        rf_set(rf, "DUT_DetectPAPConnected.pap1", pap_ok(rf, p1) > 0 ? "1" : "0");
        rf_set(rf, "sw_mode", "2"); rf_set(rf, "OperationMode", a0 ? "1" : "3");
        if (u && *u) rf_set(rf, "user", u);
        if (pw && *pw) rf_set(rf, "password", pw);
    }
    return wend(h, fn, rf, r, 1);
}
EXPORT int DUT_SetupRepeater(void *handle, void *ptr_pap0, void *ptr_pap1, void *ptr_ap0, void *ptr_ap1, const char *new_username, const char *new_password)
{ return ptr_ap0 && ptr_ap1 ? setup(handle, __func__, ptr_pap0, ptr_pap1, ptr_ap0, ptr_ap1, new_username, new_password) : fin(hh(handle), __func__, R_INVALID, 0); }
EXPORT int DUT_SetupClientMode(void *handle, void *ptr_pap0, void *ptr_pap1, const char *new_username, const char *new_password)
{ return setup(handle, __func__, ptr_pap0, ptr_pap1, NULL, NULL, new_username, new_password); }

/* ---------- smart sync (DUT_RT_SmartSync.<SMARTSYNC_INFO field>) ---------- */
EXPORT int DUT_RT_GetSmartSync(void *handle, void *pInBuffer)
{
    H *h; RF *rf; SSINFO s; int r = look(handle, &h, &rf, 0);
    if (!r && !pInBuffer) r = R_INVALID;
    if (!r) { memset(&s, 0, sizeof s); if (fill(rf, "DUT_RT_SmartSync.", YF, N(YF), &s)) memcpy(pInBuffer, &s, sizeof s); else r = R_NOTFOUND; }
    return done(h, __func__, rf, r);
}
EXPORT int DUT_RT_AddSmartSync(void *handle, unsigned char cloud_type, const char *username, const char *password, unsigned char sync_rule, const char *sync_path)
{
    H *h; RF *rf; int r = wbegin(handle, &h, &rf, 0);
    if (!r) {
        rf_setf(rf, "DUT_RT_SmartSync.cloud_type", "%u", cloud_type); rf_set(rf, "DUT_RT_SmartSync.username", username ? username : "");
        rf_set(rf, "DUT_RT_SmartSync.password", password ? password : ""); rf_setf(rf, "DUT_RT_SmartSync.sync_rule", "%u", sync_rule);
        rf_set(rf, "DUT_RT_SmartSync.sync_path", sync_path ? sync_path : ""); rf_set(rf, "DUT_RT_SmartSync.enable", "1");
        rf_set(rf, "DUT_RT_SmartSync.sync_status", "1");
    }
    return wend(h, __func__, rf, r, 1);
}
EXPORT int DUT_RT_DelSmartSync(void *handle)
{
    H *h; RF *rf; int r = wbegin(handle, &h, &rf, 0);
    if (!r) rf_del_prefix(rf, "DUT_RT_SmartSync.");
    return wend(h, __func__, rf, r, 1);
}

/* ---------- client icons: DUT_RT_ClientListIcon.<MAC> = hex bytes, .<MAC>.image_type ---------- */
static unsigned crc32(const unsigned char *p, size_t n)
{
    unsigned c = 0xFFFFFFFFu;
    while (n--) { c ^= *p++; for (int k = 0; k < 8; k++) c = c >> 1 ^ (0xEDB88320u & -(c & 1)); }
    return ~c;
}
static void md5(const unsigned char *m, size_t n, unsigned char out[16])
{
    static const unsigned char S[16] = {7, 12, 17, 22, 5, 9, 14, 20, 4, 11, 16, 23, 6, 10, 15, 21};
    unsigned h[4] = {0x67452301, 0xefcdab89, 0x98badcfe, 0x10325476}, K[64];
    size_t L = ((n + 8) / 64 + 1) * 64; unsigned char *b = calloc(L, 1);
    for (int i = 0; i < 64; i++) K[i] = (unsigned)(fabs(sin(i + 1.0)) * 4294967296.0);
    memcpy(b, m, n); b[n] = 0x80;
    for (int i = 0; i < 8; i++) b[L - 8 + i] = (unsigned char)((unsigned long long)n * 8 >> 8 * i);
    for (size_t o = 0; o < L; o += 64) {
        unsigned w[16], a = h[0], bb = h[1], c = h[2], d = h[3];
        for (int i = 0; i < 16; i++) w[i] = b[o + 4 * i] | b[o + 4 * i + 1] << 8 | b[o + 4 * i + 2] << 16 | (unsigned)b[o + 4 * i + 3] << 24;
        for (int i = 0; i < 64; i++) {
            unsigned f, g, t;
            if (i < 16) { f = (bb & c) | (~bb & d); g = i; }
            else if (i < 32) { f = (d & bb) | (~d & c); g = (5 * i + 1) % 16; }
            else if (i < 48) { f = bb ^ c ^ d; g = (3 * i + 5) % 16; }
            else { f = c ^ (bb | ~d); g = (7 * i) % 16; }
            t = a + f + K[i] + w[g]; a = d; d = c; c = bb;
            bb += t << S[i / 16 * 4 + i % 4] | t >> (32 - S[i / 16 * 4 + i % 4]);
        }
        h[0] += a; h[1] += bb; h[2] += c; h[3] += d;
    }
    for (int i = 0; i < 16; i++) out[i] = (unsigned char)(h[i / 4] >> 8 * (i % 4));
    free(b);
}
static void icon_key(char *k, const char *mac, const char *sub)
{
    int n = sprintf(k, "DUT_RT_ClientListIcon.");
    for (; mac && *mac && n < 80; mac++) k[n++] = (char)toupper((unsigned char)*mac);
    strcpy(k + n, sub);
}
static unsigned char *unhex(const char *s, size_t *n)
{
    size_t l = strlen(s) / 2; unsigned char *o = malloc(l + 1);
    for (size_t i = 0; i < l; i++) { unsigned x; if (sscanf(s + 2 * i, "%2x", &x) != 1) { free(o); return NULL; } o[i] = (unsigned char)x; }
    *n = l;
    return o;
}
EXPORT int DUT_RT_GetClientListIcon(void *handle, const char *mac_address, unsigned int *image_type, unsigned char *pbuffer, unsigned int buffer_length, unsigned int *ret_image_size, unsigned int *ret_crcsum)
{
    H *h; RF *rf; char k[128]; size_t n; unsigned char *img = NULL;
    int r = look(handle, &h, &rf, 0);
    if (!r) { icon_key(k, mac_address, ""); const char *v = rf_get(rf, k); img = v ? unhex(v, &n) : NULL; r = img ? 0 : R_NOTFOUND; }
    if (!r) {
        icon_key(k, mac_address, ".image_type");
        if (image_type) *image_type = (unsigned)num(rf_get(rf, k));
        if (ret_image_size) *ret_image_size = (unsigned)n;
        if (ret_crcsum) *ret_crcsum = crc32(img, n);
        if (pbuffer && buffer_length) { if (buffer_length < n) r = R_TOOSMALL; else memcpy(pbuffer, img, n); }
    }
    free(img);
    return done(h, __func__, rf, r);
}
EXPORT int DUT_RT_SetClientListIcon(void *handle, const char *mac_address, unsigned int default_icon_type, unsigned int image_type, unsigned char *pbuffer, unsigned int image_length, unsigned int *ret_crcsum)
{
    H *h; RF *rf; char k[128]; int r = wbegin(handle, &h, &rf, 0);
    if (!r && (!mac_address || !*mac_address || (!pbuffer && image_length))) r = R_INVALID;
    if (!r) {
        char *hex = malloc(2 * (size_t)image_length + 1); hex[0] = 0;
        for (unsigned i = 0; i < image_length; i++) sprintf(hex + 2 * i, "%02x", pbuffer[i]);
        icon_key(k, mac_address, ""); rf_set(rf, k, hex); free(hex);
        icon_key(k, mac_address, ".image_type"); rf_setf(rf, k, "%u", image_type);
        icon_key(k, mac_address, ".default_icon_type"); rf_setf(rf, k, "%u", default_icon_type);
        if (ret_crcsum) *ret_crcsum = crc32(pbuffer, image_length);
    }
    return wend(h, __func__, rf, r, 0);
}
EXPORT int DUT_RT_ClearClientListIcon(void *handle, const char *mac_address)
{
    H *h; RF *rf; char k[128]; int r = wbegin(handle, &h, &rf, 0);
    if (!r) { icon_key(k, mac_address, ""); rf_set(rf, k, NULL); strcat(k, "."); rf_del_prefix(rf, k); }
    return wend(h, __func__, rf, r, 1);
}
/* {"<MAC>":"<md5 of the icon>",...} for the MACs in the list (all stored icons when it names none) */
EXPORT int DUT_RT_GetClientListIconMD5(void *handle, const char *client_mac_list, char *pJsonBuf, unsigned int nReplyBufLen, unsigned int *neededLength)
{
    H *h; RF *rf; SB b = {0}; unsigned char m[6], d[16]; char k[128]; const char *pre = "DUT_RT_ClientListIcon.";
    int r = look(handle, &h, &rf, 0), any = 0;
    for (int i = 0; !r && i < rf->n; i++) {
        const char *ik = rf->k[i];
        if (!ik || strncmp(ik, pre, strlen(pre)) || strchr(ik + strlen(pre), '.')) continue;
        const char *mac = ik + strlen(pre), *p = client_mac_list ? client_mac_list : "";
        int want = 0, listed = 0, used;
        for (; *p; p++) if (isxdigit((unsigned char)*p) && (used = mac6(p, m))) {
            char t[18]; snprintf(t, sizeof t, "%02X:%02X:%02X:%02X:%02X:%02X", m[0], m[1], m[2], m[3], m[4], m[5]);
            listed = 1; want |= !strcasecmp(t, mac); p += used - 1;
        }
        if (listed && !want) continue;
        size_t n; unsigned char *img = unhex(rf->v[i], &n);
        if (!img) continue;
        md5(img, n, d); free(img);
        sb_add(&b, any++ ? "," : "{"); snprintf(k, sizeof k, "%s", mac); sb_jstr(&b, k); sb_add(&b, ":\"");
        for (int j = 0; j < 16; j++) sb_fmt(&b, "%02x", d[j]);
        sb_add(&b, "\"");
    }
    if (!r) { if (any) { sb_add(&b, "}"); r = put_text(b.p, pJsonBuf, nReplyBufLen, neededLength, 1); } else r = R_NOTFOUND; }
    free(b.p);
    return done(h, __func__, rf, r);
}

/* ---------- file transfers ---------- */
/* progress in 4 KB steps from (total, 0) to (total, total); the abort flag is read after each report */
static int pump(H *h, ProgressCB cb, const char *data, size_t n, FILE *out)
{
    size_t at = 0;
    h->abort = 0;
    if (cb) cb((double)n, 0, h->user);
    for (;;) {
        if (h->abort) return R_ABORTED;
        if (at >= n) return 0;
        size_t c = n - at < 4096 ? n - at : 4096;
        if (out && fwrite(data + at, 1, c, out) != c) return R_RWFAIL;
        at += c;
        if (cb) cb((double)n, (double)at, h->user);
    }
}
/* router -> local file: the whole router file (config) or the unescaped value of the key */
static int download(void *handle, const char *fn, const char *path, ProgressCB cb, int config)
{
    H *h; RF *rf; char key[160]; size_t n = 0; char *data = NULL; FILE *out = NULL;
    int r = look(handle, &h, &rf, 0);
    if (!r && (!path || !*path)) r = R_INVALID;
    if (!r) {
        keyof(fn, key);
        const char *v = config ? NULL : rf_get(rf, key);
        data = config ? read_file(rf_path(), &n) : v ? unesc(v, &n) : NULL;
        if (!data) r = R_NOTFOUND;
    }
    if (!r && !(out = fopen(path, "wb"))) r = R_OPENFAIL;
    if (!r) {
        r = pump(h, cb, data, n, out);
        if (fclose(out) && !r) r = R_RWFAIL;
        if (r) remove(path);
    }
    free(data);
    return done(h, fn, rf, r);
}
/* local file -> router: config lines are merged into the router file, firmware is recorded by name and
   size, anything else is stored (escaped) under the key */
enum { UP_STORE, UP_CONFIG, UP_FIRMWARE };
static int upload(void *handle, const char *fn, const char *path, ProgressCB cb, int mode, long index)
{
    H *h; RF *rf; char key[160]; size_t n = 0; char *data = NULL;
    int r = look(handle, &h, &rf, 0);
    rf_free(rf); rf = NULL;
    if (!r && (!path || !*path)) r = R_INVALID;
    if (!r && !(data = read_file(path, &n))) r = R_OPENFAIL;
    if (!r) r = pump(h, cb, data, n, NULL);
    if (!r) {
        pthread_mutex_lock(&mu);
        rf = rf_load(); keyof(fn, key);
        if (!rf) r = R_NOCONNECT;
        else if (mode == UP_CONFIG) {
            RF *c = rf_parse(data); int k = 0;
            for (int i = 0; i < c->n; i++) if (c->k[i]) { rf_set(rf, c->k[i], c->v[i]); k++; }
            rf_free(c);
            if (!k) r = R_FILEOP;
        } else if (mode == UP_FIRMWARE) {
            const char *base = strrchr(path, '/'); rf_set(rf, key, base ? base + 1 : path);
            char sk[200]; snprintf(sk, sizeof sk, "%s.size", key); rf_setf(rf, sk, "%zu", n);
        } else {
            char *e = esc((unsigned char *)data, n); rf_set(rf, key, e); free(e);
            if (index >= 0) { char sk[200]; snprintf(sk, sizeof sk, "%s.index", key); rf_setf(rf, sk, "%ld", index); }
        }
        if (!r) { rf_set(rf, "last_action", fn); r = rf_save(rf); }
        pthread_mutex_unlock(&mu);
    }
    free(data);
    return done(h, fn, rf, r);
}
EXPORT int DUT_RT_Config_Download(void *handle, const char *filename, ProgressCB cb) { return download(handle, __func__, filename, cb, 1); }
EXPORT int DUT_RT_Config_Upload(void *handle, const char *filename, ProgressCB cb) { return upload(handle, __func__, filename, cb, UP_CONFIG, -1); }
EXPORT int DUT_RT_FirmwareUpgrade(void *handle, const char *filename, unsigned int timeout_sec, ProgressCB cb) { return upload(handle, __func__, filename, cb, UP_FIRMWARE, -1); }
EXPORT int DUT_RT_UploadOpenVPNProfile(void *handle, unsigned int index, const char *filename) { return upload(handle, __func__, filename, NULL, UP_STORE, index); }
EXPORT int DUT_RT_Syslog_Download(void *handle, const char *filename, ProgressCB cb) { return download(handle, __func__, filename, cb, 0); }
EXPORT int DUT_RT_GetFeedbackLog_Download(void *handle, const char *filename, ProgressCB cb) { return download(handle, __func__, filename, cb, 0); }
EXPORT int DUT_RT_GetNetworkToolStatLogFile(void *handle, const char *save_filename, ProgressCB cb) { return download(handle, __func__, save_filename, cb, 0); }
EXPORT int DUT_RT_GetVPNServ_IKEV2CertFile(void *handle, unsigned int type, const char *filename, ProgressCB cb) { return download(handle, __func__, filename, cb, 0); }
EXPORT int DUT_RT_GetVPNServ_ReNewIKEV2CertFile(void *handle, unsigned int type, const char *filename, ProgressCB cb) { return download(handle, __func__, filename, cb, 0); }
EXPORT int DUT_RT_AbortFileTransfer(void *handle)
{
    H *h = hh(handle); if (h) h->abort = 1;
    return fin(h, __func__, h ? 0 : R_BADHANDLE, 0);
}

/* ---------- config file decoding: the downloaded config is plain key=value text ---------- */
EXPORT int DUT_RT_GetConfigFileDecodeData(const char *cfg_file_path, const char *key_array, char *buffer, unsigned int maxBufferLen, unsigned int *pretJsonBufferLen)
{
    char *data = read_file(cfg_file_path, NULL); int r = !cfg_file_path ? R_INVALID : data ? 0 : R_OPENFAIL;
    if (!r) {
        RF *c = rf_parse(data); SB b = {0}; int found = 0, names = 0; char k[256];
        sb_add(&b, "{");
        for (const char *p = key_array ? key_array : ""; *p;) {   /* ["a","b"] or a,b */
            size_t n = strcspn(p, "\"[], \t\r\n;");
            if (!n) { p++; continue; }
            snprintf(k, sizeof k, "%.*s", (int)n, p); p += n;
            const char *v = rf_get(c, k);
            sb_add(&b, names++ ? "," : ""); sb_jstr(&b, k); sb_add(&b, ":");
            if (v) { sb_jstr(&b, v); found++; } else sb_add(&b, "null");
        }
        for (int i = 0; !names && i < c->n; i++)
            if (c->k[i]) { sb_add(&b, found++ ? "," : ""); sb_jstr(&b, c->k[i]); sb_add(&b, ":"); sb_jstr(&b, c->v[i]); }
        sb_add(&b, "}");
        r = found ? put_text(b.p, buffer, maxBufferLen, pretJsonBufferLen, 1) : R_NOTFOUND;
        free(b.p); rf_free(c);
    }
    free(data);
    return fin(NULL, __func__, r, 0);
}

/* ---------- services: DUT_RT_QueryRestartServices.services is the pending mask ---------- */
static int services(void *handle, const char *fn, unsigned long long started)
{
    H *h; RF *rf; const char *k = "DUT_RT_QueryRestartServices.services";
    int r = wbegin(handle, &h, &rf, 0);
    if (!r) {
        rf_setf(rf, k, "%llu", num(rf_get(rf, k)) & ~started);
        if (started != ~0ULL) rf_setf(rf, "DUT_RT_StartSingleService.service", "%llu", started);
    }
    return wend(h, fn, rf, r, 1);
}
EXPORT int DUT_RT_RestartService(void *handle) { return services(handle, __func__, ~0ULL); }
EXPORT int DUT_RT_StartSingleService(void *handle, unsigned long long service) { return services(handle, __func__, service); }

/* ---------- kernel32 ---------- */
EXPORT void RtlZeroMemory(void *dst, int length) { if (dst && length > 0) memset(dst, 0, (size_t)length); }
