/*
 * Stand-in for the native OCR engine library: the object core (reference counting, QueryInterface,
 * vtables built from each kind's slot list), collections and their enumerators, the engine object
 * and the library's exports. InitializeEngine always refuses with a licence error, since no licence
 * can be checked here; StandInCreateEngineForTests is the one extra export, called only by tests
 * and tries, and hands back an engine object.
 */
#include <stddef.h>
#include <string.h>
#include "standin.h"

static long live_objects;

static HRESULT not_implemented(void) { return E_NOTIMPL; }

static const unsigned char IID_IUnknown[16] = {
    0, 0, 0, 0, 0, 0, 0, 0, 0xC0, 0, 0, 0, 0, 0, 0, 0x46 };
/* {B196B284-BAB4-101A-B69C-00AA00341D07} in memory order */
static const unsigned char IID_IConnectionPointContainer[16] = {
    0x84, 0xB2, 0x96, 0xB1, 0xB4, 0xBA, 0x1A, 0x10, 0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07 };

static HRESULT unknown_QueryInterface(Obj *self, const unsigned char *iid, Obj **out);
static long unknown_AddRef(Obj *self) { return ++self->refs; }
static long unknown_Release(Obj *self) { long r = self->refs - 1; obj_release(self); return r; }

/* The IUnknown at Obj.unknown answers for the object it lies in. */
#define OWNER(itf) ((Obj *) ((char *) (itf) - offsetof(Obj, unknown)))
static HRESULT standard_QueryInterface(void *itf, const unsigned char *iid, Obj **out) { return unknown_QueryInterface(OWNER(itf), iid, out); }
static long standard_AddRef(void *itf) { return unknown_AddRef(OWNER(itf)); }
static long standard_Release(void *itf) { return unknown_Release(OWNER(itf)); }
static void *standard_vtbl[] = { (void *) standard_QueryInterface, (void *) standard_AddRef, (void *) standard_Release };

static void **build_vtbl(Kind *kind)
{
    if (kind->vtbl == NULL) {
        void **v = malloc(MAX_SLOTS * sizeof(void *));
        for (int i = 0; i < MAX_SLOTS; i++)
            v[i] = (void *) not_implemented;
        v[0] = (void *) unknown_QueryInterface;
        v[1] = (void *) unknown_AddRef;
        v[2] = (void *) unknown_Release;
        for (const SlotDef *s = kind->slots; s != NULL && s->fn != NULL; s++)
            v[s->index] = (void *) s->fn;
        kind->vtbl = v;
    }
    return kind->vtbl;
}

void *obj_new(Kind *kind, size_t size)
{
    Obj *o = calloc(1, size);
    o->vtbl = build_vtbl(kind);
    o->refs = 1;
    o->kind = kind;
    o->unknown = standard_vtbl;
    live_objects++;
    return o;
}

void obj_addref(Obj *o) { if (o != NULL) o->refs++; }

void obj_release(Obj *o)
{
    if (o == NULL || --o->refs > 0)
        return;
    if (o->kind->destroy != NULL)
        o->kind->destroy(o);
    obj_release(o->events);
    live_objects--;
    free(o);
}

HRESULT out_obj(Obj *o, Obj **out)
{
    if (out == NULL)
        return E_POINTER;
    obj_addref(o);
    *out = o;
    return S_OK;
}

/* The connection point container that the document, page and page-list wrappers ask for when they
 * are made; its FindConnectionPoint (samples.c) hands out the owner's connection point. */
typedef struct Container { Obj o; Obj *owner; } Container;

static void container_destroy(Obj *self) { obj_release(((Container *) self)->owner); }

static HRESULT container_Find(Container *self, const void *iid, Obj **out)
{
    return container_FindConnectionPoint(self->owner, iid, out);
}

static const SlotDef container_slots[] = { SLOT(4, container_Find), END_SLOTS };
static Kind ConnectionPointContainerKind = { "ConnectionPointContainer", container_slots, 0, container_destroy, NULL };

static HRESULT unknown_QueryInterface(Obj *self, const unsigned char *iid, Obj **out)
{
    if (out == NULL)
        return E_POINTER;
    *out = NULL;
    if (iid == NULL)
        return E_INVALIDARG;
    if (memcmp(iid, IID_IUnknown, 16) == 0) {
        obj_addref(self);
        *out = self->kind->standardUnknown ? (Obj *) &self->unknown : self;
        return S_OK;
    }
    if (self->kind->hasEvents && memcmp(iid, IID_IConnectionPointContainer, 16) == 0) {
        Container *c = obj_new(&ConnectionPointContainerKind, sizeof(Container));
        obj_addref(self);
        c->owner = self;
        *out = &c->o;
        return S_OK;
    }
    return E_NOINTERFACE;
}

/* Strings: the binding passes zero-terminated UTF-32 and frees results with free(). */
wchar_t *wstr_dup(const wchar_t *s)
{
    size_t n = wcslen(s) + 1;
    wchar_t *r = malloc(n * sizeof(wchar_t));
    memcpy(r, s, n * sizeof(wchar_t));
    return r;
}

HRESULT out_string(const wchar_t *s, wchar_t **out)
{
    if (out == NULL)
        return E_POINTER;
    *out = wstr_dup(s != NULL ? s : L"");
    return S_OK;
}

wchar_t *wstr_from_utf8(const char *s)
{
    size_t n = strlen(s), k = 0;
    wchar_t *r = malloc((n + 1) * sizeof(wchar_t));
    for (const unsigned char *p = (const unsigned char *) s; *p; ) {
        uint32_t c = *p++;
        int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (extra)
            c &= 0x3F >> extra;
        while (extra-- > 0 && (*p & 0xC0) == 0x80)
            c = (c << 6) | (*p++ & 0x3F);
        r[k++] = (wchar_t) c;
    }
    r[k] = 0;
    return r;
}

char *utf8_from_wstr(const wchar_t *s)
{
    char *r = malloc(wcslen(s) * 4 + 1), *p = r;
    for (; *s; s++) {
        uint32_t c = (uint32_t) *s;
        if (c < 0x80) *p++ = (char) c;
        else if (c < 0x800) { *p++ = (char) (0xC0 | c >> 6); *p++ = (char) (0x80 | (c & 0x3F)); }
        else if (c < 0x10000) { *p++ = (char) (0xE0 | c >> 12); *p++ = (char) (0x80 | ((c >> 6) & 0x3F)); *p++ = (char) (0x80 | (c & 0x3F)); }
        else { *p++ = (char) (0xF0 | c >> 18); *p++ = (char) (0x80 | ((c >> 12) & 0x3F)); *p++ = (char) (0x80 | ((c >> 6) & 0x3F)); *p++ = (char) (0x80 | (c & 0x3F)); }
    }
    *p = 0;
    return r;
}

/* Collections and enumerators. The enumerator hands each element out as a VARIANT of type
 * VT_UNKNOWN, which the binding's IEnumerator wrapper turns back into the element's wrapper from
 * the element's IUnknown, less the offset that the wrapper declares (4 pointers for pages). */
typedef struct Variant { uint16_t vt; uint16_t reserved[3]; void *value; void *extra; } Variant;
#define VT_UNKNOWN 13

typedef struct Enumerator { Obj o; Collection *list; int position; } Enumerator;

static void enumerator_destroy(Obj *self) { obj_release(&((Enumerator *) self)->list->o); }

static HRESULT enumerator_GetCurrent(Enumerator *self, Variant *out)
{
    if (out == NULL)
        return E_POINTER;
    if (self->position < 0 || self->position >= self->list->count)
        return E_FAIL;
    Obj *item = self->list->items[self->position];
    obj_addref(item);
    out->vt = VT_UNKNOWN;
    out->value = item;
    return S_OK;
}

static HRESULT enumerator_MoveNext(Enumerator *self, int32_t *out)
{
    if (self->position < self->list->count)
        self->position++;
    *out = self->position < self->list->count;
    return S_OK;
}

static HRESULT enumerator_Reset(Enumerator *self) { self->position = -1; return S_OK; }

static const SlotDef enumerator_slots[] = {
    SLOT(7, enumerator_GetCurrent), SLOT(8, enumerator_MoveNext), SLOT(9, enumerator_Reset), END_SLOTS };
static Kind EnumeratorKind = { "Enumerator", enumerator_slots, 0, enumerator_destroy, NULL };

static void collection_destroy(Obj *self)
{
    Collection *c = (Collection *) self;
    for (int i = 0; i < c->count; i++)
        obj_release(c->items[i]);
    free(c->items);
}

static HRESULT collection_GetEnumerator(Collection *self, Obj **out)
{
    Enumerator *e = obj_new(&EnumeratorKind, sizeof(Enumerator));
    obj_addref(&self->o);
    e->list = self;
    e->position = -1;
    *out = &e->o;
    return S_OK;
}

static HRESULT collection_GetElement(Collection *self, int32_t index, Obj **out)
{
    if (index < 0 || index >= self->count)
        return E_INVALIDARG;
    return out_obj(self->items[index], out);
}

static HRESULT collection_GetCount(Collection *self, int32_t *out) { *out = self->count; return S_OK; }

static const SlotDef collection_slots[] = {
    SLOT(7, collection_GetEnumerator), SLOT(8, collection_GetElement), SLOT(10, collection_GetCount), END_SLOTS };
static Kind CollectionKind = { "Collection", collection_slots, 1, collection_destroy, NULL };

Collection *collection_new(void) { return obj_new(&CollectionKind, sizeof(Collection)); }

void collection_add(Collection *c, Obj *item)
{
    c->items = realloc(c->items, (c->count + 1) * sizeof(Obj *));
    c->items[c->count++] = item;
}

/* The engine object. */
typedef struct Engine { Obj o; int64_t parentWindow; wchar_t *applicationTitle; wchar_t *profile; } Engine;

static void engine_destroy(Obj *self)
{
    free(((Engine *) self)->applicationTitle);
    free(((Engine *) self)->profile);
}

static HRESULT engine_PutParentWindow(Engine *self, int64_t value) { self->parentWindow = value; return S_OK; }

static HRESULT engine_PutApplicationTitle(Engine *self, const wchar_t *value)
{
    free(self->applicationTitle);
    self->applicationTitle = wstr_dup(value != NULL ? value : L"");
    return S_OK;
}

/* The profiles the engine ships set its defaults for a kind of task; the stand-in's recognition
 * has one setting for all of them, so it keeps the name of the profile loaded. */
static HRESULT engine_LoadPredefinedProfile(Engine *self, const wchar_t *name)
{
    if (name == NULL || *name == 0)
        return E_INVALIDARG;
    free(self->profile);
    self->profile = wstr_dup(name);
    return S_OK;
}

static const SlotDef engine_slots[] = {
    SLOT(10, engine_PutParentWindow),
    SLOT(12, engine_PutApplicationTitle),
    SLOT(14, engine_GetMultiProcessingParams),
    SLOT(15, engine_GetPredefinedLanguages),
    SLOT(30, engine_CreateDocumentProcessingParams),
    SLOT(32, engine_CreatePagePreprocessingParams),
    SLOT(35, engine_CreateRecognizerParams),
    SLOT(58, engine_CreateCharParams),
    SLOT(66, engine_CreateFRDocument),
    SLOT(73, engine_CreateEmptyUserPattern),
    SLOT(102, engine_LoadProfile),
    SLOT(103, engine_LoadPredefinedProfile),
    SLOT(106, engine_CreateClassificationEngine),
    SLOT(109, engine_CreateComparator),
    END_SLOTS };
static Kind EngineKind = { "Engine", engine_slots, 0, engine_destroy, NULL };

/* Exports. The licence values cannot be checked without the vendor's licensing, so the engine
 * never starts from here. */
HRESULT InitializeEngine(const wchar_t *customerProjectId, const wchar_t *licensePath,
                         const wchar_t *licensePassword, const wchar_t *dataFolder,
                         const wchar_t *tempFolder, int16_t isSharedCpuCoresMode, Obj **engine)
{
    (void) customerProjectId; (void) licensePath; (void) licensePassword;
    (void) dataFolder; (void) tempFolder; (void) isSharedCpuCoresMode;
    if (engine != NULL)
        *engine = NULL;
    return CLASS_E_NOTLICENSED;
}

HRESULT DeinitializeEngine(void) { return S_OK; }

HRESULT DllCanUnloadNow(void) { return live_objects > 0 ? S_FALSE : S_OK; }

/* For tests and tries only; the programs never call it. */
HRESULT StandInCreateEngineForTests(Obj **engine)
{
    if (engine == NULL)
        return E_POINTER;
    *engine = obj_new(&EngineKind, sizeof(Engine));
    return S_OK;
}
