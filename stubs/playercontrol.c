/* Stand-in for the media player's ActiveX control, a native COM server on Windows that cannot
 * run here. It is not the control: it is one COM object with the control's event connection
 * point, enough for the library's provider to find the connection point, Advise, Unadvise and
 * release it, and player_raise, which calls one event on every connected sink. Built by gcc
 * into libplayercontrol.so; stubs/PlayerControl.cs loads it. */
#include <stddef.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef int32_t HRESULT;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef struct Unknown { void **vtbl; } Unknown; /* any COM interface pointer */
typedef HRESULT (*QueryInterfaceFn)(Unknown *, const GUID *, Unknown **);
typedef uint32_t (*RefFn)(Unknown *);

#define S_OK ((HRESULT)0)
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define CONNECT_E_NOCONNECTION ((HRESULT)0x80040200)
#define CONNECT_E_CANNOTCONNECT ((HRESULT)0x80040202)

static const GUID IID_IUnknown = { 0x00000000, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_IConnectionPointContainer = { 0xB196B284, 0xBAB4, 0x101A, { 0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07 } };
static const GUID IID_IConnectionPoint = { 0xB196B286, 0xBAB4, 0x101A, { 0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07 } };
static const GUID IID_DVLCEvents = { 0xDF48072F, 0x5EF8, 0x434E, { 0x9B, 0x40, 0xE2, 0xF3, 0xAE, 0x75, 0x9B, 0x5F } };

typedef struct Sink { uint32_t cookie; Unknown *events; } Sink;

typedef struct Control
{
    Unknown container; /* IConnectionPointContainer, also the control's IUnknown */
    Unknown point;     /* IConnectionPoint for DVLCEvents */
    uint32_t container_refs, point_refs, next_cookie;
    int count;
    Sink *sinks;
} Control;

#define CONTROL_OF_POINT(p) ((Control *)((char *)(p) - offsetof(Control, point)))

static void sink_release(Unknown *u) { ((RefFn)u->vtbl[2])(u); }
static void sink_addref(Unknown *u) { ((RefFn)u->vtbl[1])(u); }

static uint32_t container_AddRef(Unknown *self) { return ++((Control *)self)->container_refs; }

static uint32_t container_Release(Unknown *self)
{
    Control *c = (Control *)self;
    uint32_t refs = --c->container_refs;
    if (refs == 0)
    {
        for (int i = 0; i < c->count; i++)
            sink_release(c->sinks[i].events);
        free(c->sinks);
        free(c);
    }
    return refs;
}

static HRESULT container_QueryInterface(Unknown *self, const GUID *iid, Unknown **out)
{
    if (!memcmp(iid, &IID_IUnknown, sizeof(GUID)) || !memcmp(iid, &IID_IConnectionPointContainer, sizeof(GUID)))
    {
        container_AddRef(self);
        *out = self;
        return S_OK;
    }
    *out = NULL;
    return E_NOINTERFACE;
}

static uint32_t point_AddRef(Unknown *self)
{
    Control *c = CONTROL_OF_POINT(self);
    if (c->point_refs++ == 0)
        container_AddRef(&c->container); /* the connection point keeps its control alive */
    return c->point_refs;
}

static uint32_t point_Release(Unknown *self)
{
    Control *c = CONTROL_OF_POINT(self);
    uint32_t refs = --c->point_refs;
    if (refs == 0)
        container_Release(&c->container);
    return refs;
}

static HRESULT point_QueryInterface(Unknown *self, const GUID *iid, Unknown **out)
{
    if (!memcmp(iid, &IID_IUnknown, sizeof(GUID)) || !memcmp(iid, &IID_IConnectionPoint, sizeof(GUID)))
    {
        point_AddRef(self);
        *out = self;
        return S_OK;
    }
    *out = NULL;
    return E_NOINTERFACE;
}

static HRESULT not_implemented(void) { return E_NOTIMPL; }

static HRESULT container_FindConnectionPoint(Unknown *self, const GUID *iid, Unknown **out)
{
    if (memcmp(iid, &IID_DVLCEvents, sizeof(GUID)))
    {
        *out = NULL;
        return CONNECT_E_NOCONNECTION;
    }
    *out = &((Control *)self)->point;
    point_AddRef(*out);
    return S_OK;
}

static HRESULT point_Advise(Unknown *self, Unknown *sink, uint32_t *cookie)
{
    Control *c = CONTROL_OF_POINT(self);
    Unknown *events;
    if (((QueryInterfaceFn)sink->vtbl[0])(sink, &IID_DVLCEvents, &events) != S_OK)
        return CONNECT_E_CANNOTCONNECT;
    c->sinks = realloc(c->sinks, (c->count + 1) * sizeof(Sink));
    c->sinks[c->count].cookie = *cookie = ++c->next_cookie;
    c->sinks[c->count++].events = events;
    return S_OK;
}

static HRESULT point_Unadvise(Unknown *self, uint32_t cookie)
{
    Control *c = CONTROL_OF_POINT(self);
    for (int i = 0; i < c->count; i++)
        if (c->sinks[i].cookie == cookie)
        {
            Unknown *events = c->sinks[i].events;
            memmove(&c->sinks[i], &c->sinks[i + 1], (--c->count - i) * sizeof(Sink));
            sink_release(events);
            return S_OK;
        }
    return CONNECT_E_NOCONNECTION;
}

static void *container_vtbl[] = { container_QueryInterface, container_AddRef, container_Release,
                                  not_implemented /* EnumConnectionPoints */, container_FindConnectionPoint };
static void *point_vtbl[] = { point_QueryInterface, point_AddRef, point_Release,
                              not_implemented /* GetConnectionInterface */, not_implemented /* GetConnectionPointContainer */,
                              point_Advise, point_Unadvise, not_implemented /* EnumConnections */ };

/* Returns the control's IUnknown with one reference, which the caller owns. */
Unknown *player_create(void)
{
    Control *c = calloc(1, sizeof(Control));
    c->container.vtbl = container_vtbl;
    c->point.vtbl = point_vtbl;
    c->container_refs = 1;
    return &c->container;
}

/* DVLCEvents' methods in their order, with the kind of their one argument. */
enum { NONE, INT, FLOAT, BOOL };
static const struct { const char *name; int kind; } events[] = {
    { "MediaPlayerNothingSpecial", NONE }, { "MediaPlayerOpening", NONE }, { "MediaPlayerBuffering", INT },
    { "MediaPlayerPlaying", NONE }, { "MediaPlayerPaused", NONE }, { "MediaPlayerForward", NONE },
    { "MediaPlayerBackward", NONE }, { "MediaPlayerEncounteredError", NONE }, { "MediaPlayerEndReached", NONE },
    { "MediaPlayerStopped", NONE }, { "MediaPlayerStopAsyncDone", NONE }, { "MediaPlayerTimeChanged", INT },
    { "MediaPlayerPositionChanged", FLOAT }, { "MediaPlayerSeekableChanged", BOOL }, { "MediaPlayerPausableChanged", BOOL },
    { "MediaPlayerMediaChanged", NONE }, { "MediaPlayerTitleChanged", INT }, { "MediaPlayerLengthChanged", INT },
    { "MediaPlayerChapterChanged", INT }, { "MediaPlayerVout", INT }, { "MediaPlayerMuted", NONE },
    { "MediaPlayerUnmuted", NONE }, { "MediaPlayerAudioVolume", FLOAT },
};

/* Raises the event named name with its argument given as text on every sink connected now, by
 * calling the sink's DVLCEvents method through its vtable (slot 7 + the method's index: 3 of
 * IUnknown, 4 of IDispatch). Returns the number of sinks reached, or -1 for an unknown name. */
int player_raise(Unknown *control, const char *name, const char *arg)
{
    Control *c = (Control *)control;
    int e = 0, n = sizeof(events) / sizeof(events[0]);
    while (e < n && strcmp(events[e].name, name))
        e++;
    if (e == n)
        return -1;
    /* A handler may attach or detach while it runs, so the sinks of this moment are kept aside. */
    int count = c->count;
    Unknown **sinks = malloc((count + 1) * sizeof(Unknown *));
    for (int i = 0; i < count; i++)
        sink_addref(sinks[i] = c->sinks[i].events);
    if (!arg)
        arg = "0";
    for (int i = 0; i < count; i++)
    {
        void *method = sinks[i]->vtbl[7 + e];
        switch (events[e].kind)
        {
        case NONE: ((HRESULT (*)(Unknown *))method)(sinks[i]); break;
        case INT: ((HRESULT (*)(Unknown *, int32_t))method)(sinks[i], (int32_t)strtol(arg, NULL, 10)); break;
        case FLOAT: ((HRESULT (*)(Unknown *, float))method)(sinks[i], strtof(arg, NULL)); break;
        case BOOL: ((HRESULT (*)(Unknown *, int16_t))method)(sinks[i], strcasecmp(arg, "true") ? 0 : -1); break;
        }
        sink_release(sinks[i]);
    }
    free(sinks);
    return count;
}
