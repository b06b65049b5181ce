/*
 * Stand-in for the native OCR engine's classification and comparison objects, the ones the
 * samples 001 (Classification) and 002 (DocumentComparison) reach through the binding 007.
 * It is not the engine: it works on the text that the stand-in's recognition left in a document,
 * which it reads through the document's own slots (pages, layout, text blocks, paragraphs).
 *  - Classification: an object is the bag of words of a document; a model keeps the words of
 *    each category, and Classify ranks the categories by word overlap (the share of the object's
 *    distinct words that the category has seen). Cross-validation trains on k-1 folds and
 *    classifies the held-out fold, giving accuracy, a confusion matrix, macro precision, recall
 *    and F-measure, and the deviation of the fold accuracies. Images without text can't be told
 *    apart here, so every classifier type classifies by text.
 *  - Comparison: a word diff (longest common subsequence) of the two documents' texts; the
 *    result is exported as XML, JSON, or a .docx with the changes as tracked insertions and
 *    deletions.
 * Objects are {vtable, reference count, data}; slot numbers are those the binding calls.
 * Entry points for the engine object: fre_CreateClassificationEngine, fre_CreateComparator,
 * fre_GetPredefinedLanguages, fre_CreatePagePreprocessingParams.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <wchar.h>
#include <wctype.h>
#include <math.h>

#define S_OK 0
#define S_FALSE 1
#define E_NOTIMPL ((int)0x80004001)
#define E_INVALIDARG ((int)0x80070057)
#define E_FAIL ((int)0x80004005)
#define SLOTS 48

typedef int (*fn)();
typedef struct { fn *vtbl; int refs; } Obj;

static int notimpl(void) { return E_NOTIMPL; }
static int qi(Obj *self, const unsigned char *iid, void **out)
{
    static const unsigned char unknown[16] = { 0, 0, 0, 0, 0, 0, 0, 0, 0xC0, 0, 0, 0, 0, 0, 0, 0x46 };
    if (memcmp(iid, unknown, 16) != 0) { *out = NULL; return (int)0x80004002; }
    self->refs++;
    *out = self;
    return S_OK;
}
/* Objects are shared between collections and wrappers, so they are kept for the process' life. */
static int addref(Obj *self) { return ++self->refs; }
static int release(Obj *self) { return self->refs > 1 ? --self->refs : 1; }

/* Fills the slots not set yet: IUnknown first, E_NOTIMPL for the rest. */
static fn *vtable(fn *table)
{
    if (!table[0]) { table[0] = (fn)qi; table[1] = (fn)addref; table[2] = (fn)release; }
    for (int i = 3; i < SLOTS; i++) if (!table[i]) table[i] = (fn)notimpl;
    return table;
}
static void *make(fn *table, size_t size)
{
    Obj *o = calloc(1, size);
    o->vtbl = table;
    o->refs = 1;
    return o;
}
static void *hand(void *o) { ((Obj *)o)->refs++; return o; }
static int out_str(const wchar_t *s, wchar_t **out) { *out = wcsdup(s ? s : L""); return S_OK; }
static void call_release(void *o) { if (o) ((int (*)(void *))(*(fn **)o)[2])(o); }

/* ---- strings collection (labels, languages) and its enumerator ---- */

typedef struct { Obj base; int count; wchar_t **items; } Strings;
static fn strings_vt[SLOTS];

static Strings *strings_new(void);
static void strings_add(Strings *s, const wchar_t *v)
{
    s->items = realloc(s->items, sizeof(wchar_t *) * (s->count + 1));
    s->items[s->count++] = wcsdup(v);
}
static int strings_find(Strings *s, const wchar_t *v)
{
    for (int i = 0; i < s->count; i++) if (wcscmp(s->items[i], v) == 0) return i;
    return -1;
}

/* Enumerator over any of the collections here: VARIANTs of VT_BSTR (Mono's layout: a 4-byte
 * length before UTF-16 units) or VT_UNKNOWN. */
typedef struct { Obj base; int index; int count; void **objects; wchar_t **strings; } Enumerator;
static fn enum_vt[SLOTS];
typedef struct { unsigned short vt, r1, r2, r3; void *value; void *pad; } Variant;

static int enum_current(Enumerator *e, Variant *v)
{
    if (e->index < 0 || e->index >= e->count) return E_FAIL;
    memset(v, 0, sizeof *v);
    if (e->strings) {
        const wchar_t *s = e->strings[e->index];
        size_t n = wcslen(s);
        unsigned char *b = malloc(4 + 2 * (n + 1));
        *(unsigned int *)b = (unsigned int)(2 * n);
        unsigned short *u = (unsigned short *)(b + 4);
        for (size_t i = 0; i <= n; i++) u[i] = (unsigned short)s[i];
        v->vt = 8;
        v->value = u;
    } else {
        v->vt = 13;
        v->value = hand(e->objects[e->index]);
    }
    return S_OK;
}
static int enum_next(Enumerator *e, int *more) { *more = ++e->index < e->count; return S_OK; }
static int enum_reset(Enumerator *e) { e->index = -1; return S_OK; }

static int enumerate(int count, void **objects, wchar_t **strings, void **out)
{
    Enumerator *e = make(vtable(enum_vt), sizeof(Enumerator));
    enum_vt[7] = (fn)enum_current; enum_vt[8] = (fn)enum_next; enum_vt[9] = (fn)enum_reset;
    e->index = -1; e->count = count; e->objects = objects; e->strings = strings;
    *out = e;
    return S_OK;
}

static int strings_enum(Strings *s, void **out) { return enumerate(s->count, NULL, s->items, out); }
static int strings_element(Strings *s, int i, wchar_t **out)
{
    if (i < 0 || i >= s->count) return E_INVALIDARG;
    return out_str(s->items[i], out);
}
static int strings_count(Strings *s, int *out) { *out = s->count; return S_OK; }
static Strings *strings_new(void)
{
    Strings *s = make(vtable(strings_vt), sizeof(Strings));
    strings_vt[7] = (fn)strings_enum; strings_vt[8] = (fn)strings_element;
    strings_vt[11] = (fn)strings_count; strings_vt[12] = (fn)strings_element;
    return s;
}

/* ---- words: a bag of lower-case words with counts ---- */

typedef struct { int count; wchar_t **words; int *times; } Bag;

static void bag_add(Bag *b, const wchar_t *w, int times)
{
    for (int i = 0; i < b->count; i++)
        if (wcscmp(b->words[i], w) == 0) { b->times[i] += times; return; }
    b->words = realloc(b->words, sizeof(wchar_t *) * (b->count + 1));
    b->times = realloc(b->times, sizeof(int) * (b->count + 1));
    b->words[b->count] = wcsdup(w);
    b->times[b->count++] = times;
}
static int bag_has(const Bag *b, const wchar_t *w)
{
    for (int i = 0; i < b->count; i++) if (wcscmp(b->words[i], w) == 0) return 1;
    return 0;
}
/* Splits text into words (letters and digits); keeps their order in *list when list is given. */
static void split_words(const wchar_t *text, Bag *bag, Strings *list)
{
    wchar_t word[256];
    int n = 0;
    for (const wchar_t *p = text;; p++) {
        if (*p && iswalnum(*p)) { if (n < 255) word[n++] = *p; continue; }
        if (n > 0) {
            word[n] = 0;
            if (list) strings_add(list, word);
            for (int i = 0; i < n; i++) word[i] = towlower(word[i]);
            if (bag) bag_add(bag, word, 1);
            n = 0;
        }
        if (!*p) break;
    }
}

/* ---- the text of a document, read through the document's slots ---- */

typedef int (*get_obj)(void *, void **);
typedef int (*get_int)(void *, int *);
typedef int (*get_at)(void *, int, void **);
typedef int (*get_text)(void *, wchar_t **);
#define SLOT(o, n) ((*(fn **)(o))[n])

static void *child(void *o, int slot)
{
    void *r = NULL;
    if (o && ((get_obj)SLOT(o, slot))(o, &r) != S_OK) r = NULL;
    return r;
}
static int count_of(void *o)
{
    int n = 0;
    if (o && ((get_int)SLOT(o, 10))(o, &n) != S_OK) n = 0;
    return n;
}
static void *element(void *o, int i)
{
    void *r = NULL;
    if (((get_at)SLOT(o, 8))(o, i, &r) != S_OK) r = NULL;
    return r;
}

/* Pages (25) -> page Layout (9) -> Blocks (8) -> text block (Type 8, GetAsTextBlock 20) -> Text (32)
 * -> Paragraphs (8) -> paragraph Text (16); paragraphs are joined by new lines. */
static wchar_t *document_text(void *document)
{
    size_t size = 1, used = 0;
    wchar_t *all = calloc(1, sizeof(wchar_t));
    void *pages = child(document, 25);
    for (int p = 0; p < count_of(pages); p++) {
        void *page = element(pages, p);
        void *layout = child(page, 9);
        void *blocks = child(layout, 8);
        for (int b = 0; b < count_of(blocks); b++) {
            void *block = element(blocks, b);
            int type = -1;
            if (block) ((get_int)SLOT(block, 8))(block, &type);
            void *textBlock = type == 0 ? child(block, 20) : NULL;
            void *text = child(textBlock, 32);
            void *paragraphs = child(text, 8);
            for (int i = 0; i < count_of(paragraphs); i++) {
                void *paragraph = element(paragraphs, i);
                wchar_t *s = NULL;
                if (paragraph && ((get_text)SLOT(paragraph, 16))(paragraph, &s) == S_OK && s) {
                    size_t n = wcslen(s);
                    all = realloc(all, sizeof(wchar_t) * (size += n + 1));
                    wcscpy(all + used, s);
                    used += n;
                    all[used++] = L'\n';
                    all[used] = 0;
                    free(s);
                }
                call_release(paragraph);
            }
            call_release(paragraphs); call_release(text); call_release(textBlock); call_release(block);
        }
        call_release(blocks); call_release(layout); call_release(page);
    }
    call_release(pages);
    return all;
}

/* ---- classification objects and training data ---- */

typedef struct { Obj base; wchar_t *description; Bag words; } ClassObject;
typedef struct { Obj base; int count; ClassObject **items; } ClassObjects;
typedef struct { Obj base; wchar_t *label; ClassObjects *objects; } Category;
typedef struct { Obj base; int count; Category **items; } Categories;
typedef struct { Obj base; Categories *categories; } TrainingData;
static fn object_vt[SLOTS], objects_vt[SLOTS], category_vt[SLOTS], categories_vt[SLOTS], data_vt[SLOTS];

static int object_description(ClassObject *o, wchar_t **out) { return out_str(o->description, out); }
static int object_put_description(ClassObject *o, const wchar_t *s) { free(o->description); o->description = wcsdup(s ? s : L""); return S_OK; }
static ClassObject *object_new(void)
{
    ClassObject *o = make(vtable(object_vt), sizeof(ClassObject));
    object_vt[7] = (fn)object_description; object_vt[8] = (fn)object_put_description;
    o->description = wcsdup(L"");
    return o;
}

/* The two collections share their slots: 7 enumerator, 8 element, 9 add, 10 delete at, 12 count,
 * 13 find (by description or label), 14 item. */
typedef struct { Obj base; int count; void **items; } List;
static void list_push(List *l, void *o)
{
    l->items = realloc(l->items, sizeof(void *) * (l->count + 1));
    l->items[l->count++] = o;
}
static int list_enum(List *l, void **out) { return enumerate(l->count, l->items, NULL, out); }
static int list_element(List *l, int i, void **out)
{
    if (i < 0 || i >= l->count) return E_INVALIDARG;
    *out = hand(l->items[i]);
    return S_OK;
}
static int list_delete(List *l, int i)
{
    if (i < 0 || i >= l->count) return E_INVALIDARG;
    memmove(l->items + i, l->items + i + 1, sizeof(void *) * (l->count - i - 1));
    l->count--;
    return S_OK;
}
static int list_count(List *l, int *out) { *out = l->count; return S_OK; }
static int objects_add(ClassObjects *l, ClassObject *o) { list_push((List *)l, hand(o)); return S_OK; }
static int objects_find(ClassObjects *l, const wchar_t *d, int *out)
{
    *out = -1;
    for (int i = 0; i < l->count; i++) if (wcscmp(l->items[i]->description, d) == 0) { *out = i; break; }
    return S_OK;
}
static void list_slots(fn *t)
{
    t[7] = (fn)list_enum; t[8] = (fn)list_element; t[10] = (fn)list_delete;
    t[12] = (fn)list_count; t[14] = (fn)list_element;
}
static ClassObjects *objects_new(void)
{
    ClassObjects *l = make(vtable(objects_vt), sizeof(ClassObjects));
    list_slots(objects_vt);
    objects_vt[9] = (fn)objects_add; objects_vt[13] = (fn)objects_find;
    return l;
}

static int category_label(Category *c, wchar_t **out) { return out_str(c->label, out); }
static int category_put_label(Category *c, const wchar_t *s) { free(c->label); c->label = wcsdup(s); return S_OK; }
static int category_objects(Category *c, void **out) { *out = hand(c->objects); return S_OK; }
static Category *category_new(const wchar_t *label)
{
    Category *c = make(vtable(category_vt), sizeof(Category));
    category_vt[7] = (fn)category_label; category_vt[8] = (fn)category_put_label;
    category_vt[9] = (fn)category_objects;
    c->label = wcsdup(label);
    c->objects = objects_new();
    return c;
}
static int categories_add_new(Categories *l, const wchar_t *label, void **out)
{
    Category *c = category_new(label);
    list_push((List *)l, c);
    *out = hand(c);
    return S_OK;
}
static int categories_find(Categories *l, const wchar_t *label, int *out)
{
    *out = -1;
    for (int i = 0; i < l->count; i++) if (wcscmp(l->items[i]->label, label) == 0) { *out = i; break; }
    return S_OK;
}

/* Training data file: "category\t<label>" lines, each followed by its objects as
 * "object\t<description>" and "word\t<word>\t<count>" lines. */
static void write_bag(FILE *f, const Bag *b)
{
    for (int i = 0; i < b->count; i++) fprintf(f, "word\t%ls\t%d\n", b->words[i], b->times[i]);
}
static int read_line(FILE *f, char *kind, wchar_t *value, int *number)
{
    char line[4096], *tab, *tab2;
    if (!fgets(line, sizeof line, f)) return 0;
    line[strcspn(line, "\r\n")] = 0;
    tab = strchr(line, '\t');
    if (!tab) { kind[0] = 0; return 1; }
    *tab = 0;
    strcpy(kind, line);
    tab2 = strchr(tab + 1, '\t');
    *number = 0;
    if (tab2) { *tab2 = 0; *number = atoi(tab2 + 1); }
    mbstowcs(value, tab + 1, 1024);
    return 1;
}
static int data_categories(TrainingData *d, void **out) { *out = hand(d->categories); return S_OK; }
static int data_save(TrainingData *d, const wchar_t *path)
{
    char name[4096];
    wcstombs(name, path, sizeof name);
    FILE *f = fopen(name, "w");
    if (!f) return E_FAIL;
    for (int i = 0; i < d->categories->count; i++) {
        Category *c = d->categories->items[i];
        fprintf(f, "category\t%ls\n", c->label);
        for (int j = 0; j < c->objects->count; j++) {
            fprintf(f, "object\t%ls\n", c->objects->items[j]->description);
            write_bag(f, &c->objects->items[j]->words);
        }
    }
    fclose(f);
    return S_OK;
}
static int data_load(TrainingData *d, const wchar_t *path)
{
    char name[4096], kind[64];
    wchar_t value[1024];
    int number;
    Category *c = NULL;
    ClassObject *o = NULL;
    wcstombs(name, path, sizeof name);
    FILE *f = fopen(name, "r");
    if (!f) return E_FAIL;
    d->categories->count = 0;
    while (read_line(f, kind, value, &number)) {
        if (strcmp(kind, "category") == 0) { c = category_new(value); list_push((List *)d->categories, c); }
        else if (strcmp(kind, "object") == 0 && c) { o = object_new(); object_put_description(o, value); list_push((List *)c->objects, o); }
        else if (strcmp(kind, "word") == 0 && o) bag_add(&o->words, value, number);
    }
    fclose(f);
    return S_OK;
}
static TrainingData *data_new(void)
{
    TrainingData *d = make(vtable(data_vt), sizeof(TrainingData));
    data_vt[7] = (fn)data_categories; data_vt[8] = (fn)data_save; data_vt[9] = (fn)data_load;
    d->categories = make(vtable(categories_vt), sizeof(Categories));
    list_slots(categories_vt);
    categories_vt[9] = (fn)categories_add_new; categories_vt[13] = (fn)categories_find;
    return d;
}

/* ---- model, classification results ---- */

typedef struct { Obj base; int type; Strings *labels; Strings *languages; Bag *words; } Model;
typedef struct { Obj base; wchar_t *label; double probability; } Result;
typedef struct { Obj base; int count; Result **items; } Results;
static fn model_vt[SLOTS], result_vt[SLOTS], results_vt[SLOTS];

static int result_label(Result *r, wchar_t **out) { return out_str(r->label, out); }
static int result_probability(Result *r, double *out) { *out = r->probability; return S_OK; }

/* Share of the object's distinct words that the category's training objects have. */
static double overlap(const Bag *object, const Bag *category)
{
    int shared = 0;
    for (int i = 0; i < object->count; i++) shared += bag_has(category, object->words[i]);
    return object->count ? (double)shared / object->count : 0;
}
/* Index of the best category, -1 when no category shares a word with the object. */
static int best_category(Model *m, const Bag *object)
{
    int best = -1;
    double top = 0;
    for (int i = 0; i < m->labels->count; i++) {
        double p = overlap(object, &m->words[i]);
        if (p > top) { top = p; best = i; }
    }
    return best;
}
static int model_classify(Model *m, ClassObject *o, void **out)
{
    Results *r = make(vtable(results_vt), sizeof(Results));
    results_vt[7] = (fn)list_enum; results_vt[8] = (fn)list_element;
    results_vt[9] = (fn)list_element; results_vt[10] = (fn)list_count;
    result_vt[7] = (fn)result_label; result_vt[8] = (fn)result_probability;
    for (int i = 0; i < m->labels->count; i++) {
        double p = overlap(&o->words, &m->words[i]);
        if (p <= 0) continue;
        Result *x = make(vtable(result_vt), sizeof(Result));
        x->label = wcsdup(m->labels->items[i]);
        x->probability = p;
        int at = r->count;
        while (at > 0 && r->items[at - 1]->probability < p) at--;
        list_push((List *)r, x);
        memmove(r->items + at + 1, r->items + at, sizeof(void *) * (r->count - 1 - at));
        r->items[at] = x;
    }
    *out = r;
    return S_OK;
}
static int model_labels(Model *m, void **out) { *out = hand(m->labels); return S_OK; }
static int model_languages(Model *m, void **out) { *out = hand(m->languages); return S_OK; }
static int model_type(Model *m, int *out) { *out = m->type; return S_OK; }
/* Model file: "classifier\t<type>", "language\t<name>" lines, then "category\t<label>" lines
 * each followed by the category's "word\t<word>\t<count>" lines. */
static int model_save(Model *m, const wchar_t *path)
{
    char name[4096];
    wcstombs(name, path, sizeof name);
    FILE *f = fopen(name, "w");
    if (!f) return E_FAIL;
    fprintf(f, "classifier\t\t%d\n", m->type);
    for (int i = 0; i < m->languages->count; i++) fprintf(f, "language\t%ls\n", m->languages->items[i]);
    for (int i = 0; i < m->labels->count; i++) {
        fprintf(f, "category\t%ls\n", m->labels->items[i]);
        write_bag(f, &m->words[i]);
    }
    fclose(f);
    return S_OK;
}
static Model *model_new(int type)
{
    Model *m = make(vtable(model_vt), sizeof(Model));
    model_vt[7] = (fn)model_classify; model_vt[8] = (fn)model_labels; model_vt[9] = (fn)model_languages;
    model_vt[10] = (fn)model_type; model_vt[11] = (fn)model_save;
    m->type = type;
    m->labels = strings_new();
    m->languages = strings_new();
    return m;
}
static Bag *model_category(Model *m, const wchar_t *label)
{
    int i = strings_find(m->labels, label);
    if (i < 0) {
        strings_add(m->labels, label);
        m->words = realloc(m->words, sizeof(Bag) * m->labels->count);
        memset(&m->words[m->labels->count - 1], 0, sizeof(Bag));
        i = m->labels->count - 1;
    }
    return &m->words[i];
}
static void model_learn(Model *m, const wchar_t *label, const Bag *b)
{
    Bag *words = model_category(m, label);
    for (int i = 0; i < b->count; i++) bag_add(words, b->words[i], b->times[i]);
    /* the stand-in's recognition reads English; a model that learned words keeps that language */
    if (b->count > 0 && m->languages->count == 0) strings_add(m->languages, L"English");
}
static int load_model(void *engine, const wchar_t *path, void **out)
{
    char name[4096], kind[64];
    wchar_t value[1024];
    int number;
    Bag *words = NULL;
    wcstombs(name, path, sizeof name);
    FILE *f = fopen(name, "r");
    if (!f) return E_FAIL;
    Model *m = model_new(2);
    while (read_line(f, kind, value, &number)) {
        if (strcmp(kind, "classifier") == 0) m->type = number;
        else if (strcmp(kind, "language") == 0) strings_add(m->languages, value);
        else if (strcmp(kind, "category") == 0) words = model_category(m, value);
        else if (strcmp(kind, "word") == 0 && words) bag_add(words, value, number);
    }
    fclose(f);
    *out = m;
    return S_OK;
}

/* ---- trainer, training and validation results ---- */

typedef struct { Obj base; int type, mode; } TrainingParams;
typedef struct { Obj base; int validate, folds, repeat, averaging; } ValidationParams;
typedef struct { Obj base; Strings *labels; int size; int *cells; } Matrix;
typedef struct { Obj base; double accuracy, deviation, precision, recall, fmeasure; Matrix *matrix; } Validation;
typedef struct { Obj base; Model *model; Validation *validation; } TrainingResult;
typedef struct { Obj base; TrainingParams *training; ValidationParams *validation; } Trainer;
static fn tparams_vt[SLOTS], vparams_vt[SLOTS], matrix_vt[SLOTS], validation_vt[SLOTS], tresult_vt[SLOTS], tresults_vt[SLOTS], trainer_vt[SLOTS];

static int get_int_at(int *field, int *out) { *out = *field; return S_OK; }
static int tp_type(TrainingParams *p, int *o) { return get_int_at(&p->type, o); }
static int tp_put_type(TrainingParams *p, int v) { p->type = v; return S_OK; }
static int tp_mode(TrainingParams *p, int *o) { return get_int_at(&p->mode, o); }
static int tp_put_mode(TrainingParams *p, int v) { p->mode = v; return S_OK; }
static int vp_validate(ValidationParams *p, int *o) { return get_int_at(&p->validate, o); }
static int vp_put_validate(ValidationParams *p, int v) { p->validate = (v & 0xFF) != 0; return S_OK; }
static int vp_folds(ValidationParams *p, int *o) { return get_int_at(&p->folds, o); }
static int vp_put_folds(ValidationParams *p, int v) { p->folds = v; return S_OK; }

static int matrix_labels(Matrix *m, void **out) { *out = hand(m->labels); return S_OK; }
static int matrix_size(Matrix *m, int *out) { *out = m->size; return S_OK; }
static int matrix_element(Matrix *m, int i, int j, int *out)
{
    if (i < 0 || j < 0 || i >= m->size || j >= m->size) return E_INVALIDARG;
    *out = m->cells[i * m->size + j];
    return S_OK;
}
static int v_double(double *field, double *out) { *out = *field; return S_OK; }
static int v_accuracy(Validation *v, double *o) { return v_double(&v->accuracy, o); }
static int v_deviation(Validation *v, double *o) { return v_double(&v->deviation, o); }
static int v_precision(Validation *v, double *o) { return v_double(&v->precision, o); }
static int v_recall(Validation *v, double *o) { return v_double(&v->recall, o); }
static int v_fmeasure(Validation *v, double *o) { return v_double(&v->fmeasure, o); }
static int v_matrix(Validation *v, void **out) { *out = hand(v->matrix); return S_OK; }
static int tr_model(TrainingResult *r, void **out) { *out = hand(r->model); return S_OK; }
static int tr_validation(TrainingResult *r, void **out) { *out = r->validation ? hand(r->validation) : NULL; return S_OK; }

static Model *train(Categories *c, int type, int folds, int fold)
{
    Model *m = model_new(type);
    for (int i = 0; i < c->count; i++) {
        model_category(m, c->items[i]->label);
        for (int j = 0; j < c->items[i]->objects->count; j++)
            if (folds == 0 || j % folds != fold) model_learn(m, c->items[i]->label, &c->items[i]->objects->items[j]->words);
    }
    return m;
}
/* k-fold cross-validation: object j of each category is held out in fold j mod k. */
static Validation *validate(Categories *c, int type, int folds)
{
    Validation *v = make(vtable(validation_vt), sizeof(Validation));
    Matrix *x = make(vtable(matrix_vt), sizeof(Matrix));
    x->labels = strings_new();
    for (int i = 0; i < c->count; i++) strings_add(x->labels, c->items[i]->label);
    x->size = c->count;
    x->cells = calloc(x->size * x->size, sizeof(int));
    v->matrix = x;
    double sum = 0, squares = 0;
    int total = 0, right = 0;
    for (int f = 0; f < folds; f++) {
        Model *m = train(c, type, folds, f);
        int foldTotal = 0, foldRight = 0;
        for (int i = 0; i < c->count; i++)
            for (int j = f; j < c->items[i]->objects->count; j += folds) {
                int k = best_category(m, &c->items[i]->objects->items[j]->words);
                foldTotal++;
                if (k >= 0) x->cells[i * x->size + k]++;
                if (k == i) foldRight++;
            }
        if (foldTotal == 0) continue;
        double a = (double)foldRight / foldTotal;
        sum += a; squares += a * a; total++; right += foldRight;
    }
    v->accuracy = total ? sum / total : 0;
    v->deviation = total ? sqrt(fabs(squares / total - v->accuracy * v->accuracy)) : 0;
    for (int i = 0; i < x->size; i++) {
        int row = 0, column = 0, hit = x->cells[i * x->size + i];
        for (int j = 0; j < x->size; j++) { row += x->cells[i * x->size + j]; column += x->cells[j * x->size + i]; }
        double p = column ? (double)hit / column : 0, r = row ? (double)hit / row : 0;
        v->precision += p / x->size;
        v->recall += r / x->size;
        v->fmeasure += (p + r > 0 ? 2 * p * r / (p + r) : 0) / x->size;
    }
    return v;
}
static int trainer_train(Trainer *t, TrainingData *d, void **out)
{
    Categories *c = d->categories;
    if (c->count < 2) return E_INVALIDARG;
    for (int i = 0; i < c->count; i++) if (c->items[i]->objects->count == 0) return E_INVALIDARG;
    TrainingResult *r = make(vtable(tresult_vt), sizeof(TrainingResult));
    tresult_vt[7] = (fn)tr_model; tresult_vt[8] = (fn)tr_validation;
    r->model = train(c, t->training->type, 0, 0);
    if (t->validation->validate) {
        if (t->validation->folds < 2) return E_INVALIDARG;
        r->validation = validate(c, t->training->type, t->validation->folds);
    }
    List *results = make(vtable(tresults_vt), sizeof(List));
    tresults_vt[7] = (fn)list_enum; tresults_vt[8] = (fn)list_element;
    tresults_vt[9] = (fn)list_element; tresults_vt[10] = (fn)list_count;
    list_push(results, r);
    *out = results;
    return S_OK;
}
static int trainer_training(Trainer *t, void **out) { *out = hand(t->training); return S_OK; }
static int trainer_validation(Trainer *t, void **out) { *out = hand(t->validation); return S_OK; }

/* ---- classification engine ---- */

static fn classification_vt[SLOTS];

static int create_data(void *engine, void **out) { *out = data_new(); return S_OK; }
static int create_object(void *engine, void *document, void **out)
{
    ClassObject *o = object_new();
    wchar_t *text = document_text(document);
    split_words(text, &o->words, NULL);
    free(text);
    *out = o;
    return S_OK;
}
static int create_trainer(void *engine, void **out)
{
    Trainer *t = make(vtable(trainer_vt), sizeof(Trainer));
    trainer_vt[7] = (fn)trainer_train; trainer_vt[8] = (fn)trainer_training; trainer_vt[9] = (fn)trainer_validation;
    t->training = make(vtable(tparams_vt), sizeof(TrainingParams));
    tparams_vt[7] = (fn)tp_type; tparams_vt[8] = (fn)tp_put_type; tparams_vt[9] = (fn)tp_mode; tparams_vt[10] = (fn)tp_put_mode;
    t->training->type = 4;
    t->training->mode = 2;
    t->validation = make(vtable(vparams_vt), sizeof(ValidationParams));
    vparams_vt[7] = (fn)vp_validate; vparams_vt[8] = (fn)vp_put_validate; vparams_vt[9] = (fn)vp_folds; vparams_vt[10] = (fn)vp_put_folds;
    t->validation->folds = 3;
    matrix_vt[7] = (fn)matrix_labels; matrix_vt[8] = (fn)matrix_size; matrix_vt[9] = (fn)matrix_element;
    validation_vt[7] = (fn)v_accuracy; validation_vt[8] = (fn)v_deviation; validation_vt[9] = (fn)v_precision;
    validation_vt[10] = (fn)v_recall; validation_vt[11] = (fn)v_fmeasure; validation_vt[12] = (fn)v_matrix;
    *out = t;
    return S_OK;
}

int fre_CreateClassificationEngine(void *engine, void **out)
{
    Obj *e = make(vtable(classification_vt), sizeof(Obj));
    classification_vt[7] = (fn)create_data; classification_vt[9] = (fn)create_object;
    classification_vt[10] = (fn)create_trainer; classification_vt[11] = (fn)load_model;
    *out = e;
    return S_OK;
}

/* ---- predefined languages and page preprocessing parameters ---- */

typedef struct { Obj base; const wchar_t *name; } Language;
static fn language_vt[SLOTS], languages_vt[SLOTS], preprocessing_vt[SLOTS];

static int language_name(Language *l, wchar_t **out) { return out_str(l->name, out); }
static int language_category(Language *l, int *out) { *out = 0; return S_OK; }

/* The languages the stand-in's recognition reads, all of the core category. */
int fre_GetPredefinedLanguages(void *engine, void **out)
{
    static List *languages;
    if (!languages) {
        languages = make(vtable(languages_vt), sizeof(List));
        languages_vt[7] = (fn)list_enum; languages_vt[8] = (fn)list_element;
        languages_vt[10] = (fn)list_count; languages_vt[11] = (fn)list_element;
        language_vt[9] = (fn)language_name; language_vt[10] = (fn)language_name; language_vt[11] = (fn)language_category;
        Language *english = make(vtable(language_vt), sizeof(Language));
        english->name = L"English";
        list_push(languages, english);
    }
    *out = hand(languages);
    return S_OK;
}

typedef struct { Obj base; int orientation; } Preprocessing;
static int pre_orientation(Preprocessing *p, int *o) { return get_int_at(&p->orientation, o); }
static int pre_put_orientation(Preprocessing *p, int v) { p->orientation = v; return S_OK; }
int fre_CreatePagePreprocessingParams(void *engine, void **out)
{
    Preprocessing *p = make(vtable(preprocessing_vt), sizeof(Preprocessing));
    preprocessing_vt[18] = (fn)pre_orientation; preprocessing_vt[19] = (fn)pre_put_orientation;
    p->orientation = 1;
    *out = p;
    return S_OK;
}

/* ---- comparator and comparison result ---- */

enum { KEPT, DELETED, INSERTED };
typedef struct { int kind; wchar_t *word; } Change;
typedef struct { Obj base; int count; Change *changes; } Comparison;
static fn comparator_vt[SLOTS], comparison_vt[SLOTS];

/* Word diff of the two texts by longest common subsequence, in reading order. */
static int compare_documents(void *comparator, void *reference, void *user, void *refPages, void *userPages, void **out)
{
    Strings *a = strings_new(), *b = strings_new();
    wchar_t *ta = document_text(reference), *tb = document_text(user);
    split_words(ta, NULL, a);
    split_words(tb, NULL, b);
    free(ta); free(tb);
    int n = a->count, m = b->count;
    int *l = calloc((size_t)(n + 1) * (m + 1), sizeof(int));
#define L(i, j) l[(i) * (m + 1) + (j)]
    for (int i = n - 1; i >= 0; i--)
        for (int j = m - 1; j >= 0; j--)
            L(i, j) = wcscmp(a->items[i], b->items[j]) == 0 ? L(i + 1, j + 1) + 1 : (L(i + 1, j) > L(i, j + 1) ? L(i + 1, j) : L(i, j + 1));
    Comparison *c = make(vtable(comparison_vt), sizeof(Comparison));
    c->changes = calloc(n + m + 1, sizeof(Change));
    int i = 0, j = 0;
    while (i < n || j < m) {
        Change *x = &c->changes[c->count++];
        if (i < n && j < m && wcscmp(a->items[i], b->items[j]) == 0) { x->kind = KEPT; x->word = a->items[i]; i++; j++; }
        else if (j < m && (i == n || L(i, j + 1) >= L(i + 1, j))) { x->kind = INSERTED; x->word = b->items[j++]; }
        else { x->kind = DELETED; x->word = a->items[i++]; }
    }
#undef L
    free(l);
    *out = c;
    return S_OK;
}

static void put_escaped(FILE *f, const wchar_t *s)
{
    for (; *s; s++) {
        if (*s == L'<') fputs("&lt;", f);
        else if (*s == L'>') fputs("&gt;", f);
        else if (*s == L'&') fputs("&amp;", f);
        else if (*s == L'"') fputs("&quot;", f);
        else fprintf(f, "%lc", (wint_t)*s);
    }
}
static const char *kind_name[] = { "Kept", "Deleted", "Inserted" };

/* CRC-32 for the .docx container (a zip with stored entries). */
static unsigned int crc32_of(const unsigned char *p, size_t n)
{
    unsigned int c = 0xFFFFFFFFu;
    for (size_t i = 0; i < n; i++) {
        c ^= p[i];
        for (int k = 0; k < 8; k++) c = (c >> 1) ^ (0xEDB88320u & (0u - (c & 1)));
    }
    return ~c;
}
static void put16(FILE *f, unsigned v) { fputc(v & 255, f); fputc(v >> 8 & 255, f); }
static void put32(FILE *f, unsigned v) { put16(f, v & 0xFFFF); put16(f, v >> 16); }
static void zip_entries(FILE *f, int count, const char **names, char **data, size_t *sizes)
{
    long offsets[8], start;
    for (int i = 0; i < count; i++) {
        offsets[i] = ftell(f);
        put32(f, 0x04034b50); put16(f, 20); put16(f, 0); put16(f, 0); put16(f, 0); put16(f, 0x21);
        put32(f, crc32_of((unsigned char *)data[i], sizes[i])); put32(f, sizes[i]); put32(f, sizes[i]);
        put16(f, strlen(names[i])); put16(f, 0);
        fputs(names[i], f);
        fwrite(data[i], 1, sizes[i], f);
    }
    start = ftell(f);
    for (int i = 0; i < count; i++) {
        put32(f, 0x02014b50); put16(f, 20); put16(f, 20); put16(f, 0); put16(f, 0); put16(f, 0); put16(f, 0x21);
        put32(f, crc32_of((unsigned char *)data[i], sizes[i])); put32(f, sizes[i]); put32(f, sizes[i]);
        put16(f, strlen(names[i])); put16(f, 0); put16(f, 0); put16(f, 0); put16(f, 0); put32(f, 0);
        put32(f, offsets[i]);
        fputs(names[i], f);
    }
    long end = ftell(f);
    put32(f, 0x06054b50); put16(f, 0); put16(f, 0); put16(f, count); put16(f, count);
    put32(f, end - start); put32(f, start); put16(f, 0);
}

/* Export: 0 XML (one element per change), 1 JSON, 2 a .docx whose text carries the deleted and
 * inserted words as tracked changes. */
static int comparison_export(Comparison *c, const wchar_t *path, int format, void *params)
{
    char name[4096];
    wcstombs(name, path, sizeof name);
    FILE *f = fopen(name, "wb");
    if (!f) return E_FAIL;
    if (format == 0) {
        fputs("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<Changes>\n", f);
        for (int i = 0; i < c->count; i++) {
            if (c->changes[i].kind == KEPT) continue;
            fprintf(f, "  <Change Type=\"%s\" Position=\"%d\">", kind_name[c->changes[i].kind], i);
            put_escaped(f, c->changes[i].word);
            fputs("</Change>\n", f);
        }
        fputs("</Changes>\n", f);
    } else if (format == 1) {
        fputs("{ \"changes\": [", f);
        for (int i = 0, first = 1; i < c->count; i++) {
            if (c->changes[i].kind == KEPT) continue;
            fprintf(f, "%s\n  { \"type\": \"%s\", \"position\": %d, \"text\": \"%ls\" }", first ? "" : ",", kind_name[c->changes[i].kind], i, c->changes[i].word);
            first = 0;
        }
        fputs("\n] }\n", f);
    } else {
        char *body = NULL;
        size_t size = 0;
        FILE *d = open_memstream(&body, &size);
        fputs("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\n"
              "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p>", d);
        for (int i = 0; i < c->count; i++) {
            const char *open = c->changes[i].kind == DELETED ? "<w:del w:id=\"%d\" w:author=\"Comparison\">" :
                               c->changes[i].kind == INSERTED ? "<w:ins w:id=\"%d\" w:author=\"Comparison\">" : "";
            fprintf(d, open, i);
            fputs(c->changes[i].kind == DELETED ? "<w:r><w:delText xml:space=\"preserve\">" : "<w:r><w:t xml:space=\"preserve\">", d);
            put_escaped(d, c->changes[i].word);
            fputs(c->changes[i].kind == DELETED ? " </w:delText></w:r>" : " </w:t></w:r>", d);
            fputs(c->changes[i].kind == DELETED ? "</w:del>" : c->changes[i].kind == INSERTED ? "</w:ins>" : "", d);
        }
        fputs("</w:p></w:body></w:document>", d);
        fclose(d);
        const char *names[] = { "[Content_Types].xml", "_rels/.rels", "word/document.xml" };
        char *data[] = {
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
            "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
            "<Default Extension=\"xml\" ContentType=\"application/xml\"/>"
            "<Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>",
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
            "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>",
            body };
        size_t sizes[] = { strlen(data[0]), strlen(data[1]), size };
        zip_entries(f, 3, names, data, sizes);
        free(body);
    }
    fclose(f);
    return S_OK;
}

int fre_CreateComparator(void *engine, void **out)
{
    Obj *c = make(vtable(comparator_vt), sizeof(Obj));
    comparator_vt[9] = (fn)compare_documents;
    comparison_vt[9] = (fn)comparison_export;
    *out = c;
    return S_OK;
}
