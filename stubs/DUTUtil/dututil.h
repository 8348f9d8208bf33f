/* Shared declarations of the DUTUtil stand-in (see dututil.c for what it is). */
#ifndef DUTUTIL_STUB_H
#define DUTUTIL_STUB_H

#include <stdarg.h>
#include <stddef.h>

#define EXPORT __attribute__((visibility("default")))
#define MAGIC 0x44555431u

/* DUT_RESULT codes the stand-in returns (values from the enum in DUTUtil.Interop.cs). */
enum {
    R_OK = 0, R_FAILED = -1, R_BADHANDLE = -2, R_INVALID = -3, R_NOCONNECT = -9, R_NOTLOGGED = -25,
    R_BADJSON = -27, R_OPENFAIL = -28, R_FILEOP = -29, R_ABORTED = -30, R_NOTFOUND = -32,
    R_ACCOUNT = -42, R_TOOSMALL = -51, R_RWFAIL = -66
};

typedef void (*TrackCB)(void *h, int info, char *text, char *data, unsigned int size, void *user);
typedef void (*ProgressCB)(double total, double now, void *user);
typedef void (*LogCB)(char *msg);

/* A session. kind: K_HANDLE from DUTUtil_Init; K_HOST a per-call address (HostIP/HostPort/ProtocolType
   functions: must reach the router, no login); K_LOCAL a call that needs no router. */
enum { K_HANDLE, K_HOST, K_LOCAL };
typedef struct H {
    unsigned magic; int kind; char *ip; unsigned port, proto;
    unsigned timeout; int logged, track, last; volatile int abort;
    void *user; char *ca; TrackCB tcb;
} H;
#define HOSTH(ip, port, proto) (&(H){MAGIC, K_HOST, (char *)(ip), (port), (proto)})
#define LOCALH (&(H){MAGIC, K_LOCAL})

/* getter flags */
enum { F_TEXT = 1, F_NEED = 2, F_NOLOGIN = 4, F_NOFIN = 8, F_ACT = 16 };
#define TN (F_TEXT | F_NEED)
#define TX F_TEXT

/* Getter: checks reach, fills scalar outputs from "<key>.<name>" (outs: "<type><name>,..." with type
   u unsigned*, i int*, q unsigned long long*, b unsigned char*) and the text buffer from "<key>". */
int rget(void *h, const char *fn, int fl, char *buf, long len, unsigned *need, const char *outs, ...);
/* Setter/action: spec "<type><mode><name>,...", type s u i q b; mode T text under <key>, K number under
   <key>.<name>, J member of a JSON object stored under <key>, X ignored. F_ACT records last_action. */
int rput(void *h, const char *fn, int fl, const char *spec, ...);
int fin(H *h, const char *fn, int r, int talked);
H *hh(void *p);   /* the session behind a handle, NULL if it is none */

#endif
