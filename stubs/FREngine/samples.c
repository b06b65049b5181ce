/*
 * Stand-in for the native OCR engine library: the classification and comparison objects that the
 * samples 001 (Classification) and 002 (DocumentComparison) reach. They work on the text that
 * recognition left in a document, read through the document's own slots (pages, layout, text
 * blocks, paragraphs).
 *  - Classification: an object is the bag of words of a document; a model keeps the words of each
 *    category, and Classify ranks the categories by word overlap (the share of the object's
 *    distinct words that the category has seen). Cross-validation trains on k-1 folds and
 *    classifies the held-out fold: accuracy, confusion matrix, macro precision, recall and
 *    F-measure, and the deviation of the fold accuracies. Images without text can't be told apart
 *    here, so every classifier type classifies by text. Training data and models are saved as text.
 *  - Comparison: a word diff (longest common subsequence) of the two documents' texts, exported
 *    as XML, JSON, or a .docx that carries the changes as tracked insertions and deletions.
 *  - Connection points for the documents' event handlers, which recognition raises, and a page's
 *    image document, whose EnhanceLocalContrast normalizes the page image's contrast before
 *    recognition.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <wctype.h>
#include <leptonica/allheaders.h>
#include "standin.h"

/* ---- strings collections (labels, languages), enumerated as VARIANTs of VT_BSTR in Mono's
 * layout: a 4-byte byte length before zero-terminated UTF-16 units ---- */

typedef struct Strings { Obj o; int count; wchar_t **items; } Strings;
typedef struct StringsEnumerator { Obj o; Strings *list; int position; } StringsEnumerator;
typedef struct Variant { uint16_t vt; uint16_t reserved[3]; void *value; void *extra; } Variant;
#define VT_BSTR 8
#define VT_I4 3
#define VT_BOOL 11
#define VT_UNKNOWN 13
#define VT_BYREF 0x4000

static void strings_destroy(Obj *self)
{
    Strings *s = (Strings *) self;
    for (int i = 0; i < s->count; i++)
        free(s->items[i]);
    free(s->items);
}

static void strings_add(Strings *s, const wchar_t *value)
{
    s->items = realloc(s->items, (s->count + 1) * sizeof(wchar_t *));
    s->items[s->count++] = wstr_dup(value);
}

static int strings_find(Strings *s, const wchar_t *value)
{
    for (int i = 0; i < s->count; i++)
        if (wcscmp(s->items[i], value) == 0)
            return i;
    return -1;
}

static void strings_enumerator_destroy(Obj *self) { obj_release(&((StringsEnumerator *) self)->list->o); }

static HRESULT strings_enumerator_GetCurrent(StringsEnumerator *self, Variant *out)
{
    if (self->position < 0 || self->position >= self->list->count)
        return E_FAIL;
    const wchar_t *s = self->list->items[self->position];
    size_t n = wcslen(s);
    unsigned char *bstr = malloc(4 + 2 * (n + 1));
    *(uint32_t *) bstr = (uint32_t) (2 * n);
    uint16_t *units = (uint16_t *) (bstr + 4);
    for (size_t i = 0; i <= n; i++)
        units[i] = (uint16_t) s[i];
    out->vt = VT_BSTR;
    out->value = units;
    return S_OK;
}

static HRESULT strings_enumerator_MoveNext(StringsEnumerator *self, int32_t *out)
{
    if (self->position < self->list->count)
        self->position++;
    *out = self->position < self->list->count;
    return S_OK;
}

static HRESULT strings_enumerator_Reset(StringsEnumerator *self) { self->position = -1; return S_OK; }

static const SlotDef strings_enumerator_slots[] = {
    SLOT(7, strings_enumerator_GetCurrent), SLOT(8, strings_enumerator_MoveNext),
    SLOT(9, strings_enumerator_Reset), END_SLOTS };
static Kind StringsEnumeratorKind = { "StringsEnumerator", strings_enumerator_slots, 0, strings_enumerator_destroy, NULL };

static HRESULT strings_GetEnumerator(Strings *self, Obj **out)
{
    StringsEnumerator *e = obj_new(&StringsEnumeratorKind, sizeof(StringsEnumerator));
    obj_addref(&self->o);
    e->list = self;
    e->position = -1;
    *out = &e->o;
    return S_OK;
}

static HRESULT strings_GetElement(Strings *self, int32_t index, wchar_t **out)
{
    if (index < 0 || index >= self->count)
        return E_INVALIDARG;
    return out_string(self->items[index], out);
}

static HRESULT strings_GetCount(Strings *self, int32_t *out) { *out = self->count; return S_OK; }

static const SlotDef strings_slots[] = {
    SLOT(7, strings_GetEnumerator), SLOT(8, strings_GetElement), SLOT(11, strings_GetCount),
    SLOT(12, strings_GetElement), END_SLOTS };
static Kind StringsKind = { "StringsCollection", strings_slots, 0, strings_destroy, NULL };

static Strings *strings_new(void) { return obj_new(&StringsKind, sizeof(Strings)); }

/* ---- words: lower-case words with counts ---- */

typedef struct Bag { int count; wchar_t **words; int *times; } Bag;

static void bag_add(Bag *b, const wchar_t *word, int times)
{
    for (int i = 0; i < b->count; i++)
        if (wcscmp(b->words[i], word) == 0) {
            b->times[i] += times;
            return;
        }
    b->words = realloc(b->words, (b->count + 1) * sizeof(wchar_t *));
    b->times = realloc(b->times, (b->count + 1) * sizeof(int));
    b->words[b->count] = wstr_dup(word);
    b->times[b->count++] = times;
}

static int bag_has(const Bag *b, const wchar_t *word)
{
    for (int i = 0; i < b->count; i++)
        if (wcscmp(b->words[i], word) == 0)
            return 1;
    return 0;
}

static void bag_free(Bag *b)
{
    for (int i = 0; i < b->count; i++)
        free(b->words[i]);
    free(b->words);
    free(b->times);
}

/* Splits text into words of letters and digits: into the bag in lower case, into the list as
 * written and in reading order. */
static void split_words(const wchar_t *text, Bag *bag, Strings *list)
{
    wchar_t word[256];
    int n = 0;
    for (const wchar_t *p = text; ; p++) {
        if (*p && iswalnum((wint_t) *p)) {
            if (n < 255)
                word[n++] = *p;
            continue;
        }
        if (n > 0) {
            word[n] = 0;
            if (list != NULL)
                strings_add(list, word);
            for (int i = 0; i < n; i++)
                word[i] = (wchar_t) towlower((wint_t) word[i]);
            if (bag != NULL)
                bag_add(bag, word, 1);
            n = 0;
        }
        if (*p == 0)
            break;
    }
}

/* ---- the recognized text of a document, read through its slots: Pages (25) -> page Layout (9)
 * -> Blocks (8) -> text blocks (Type 8, GetAsTextBlock 20) -> Text (32) -> Paragraphs (8) ->
 * paragraph Text (16); collections answer Count (10) and Element (8) ---- */

typedef HRESULT (*GetObjSlot)(Obj *, Obj **);
typedef HRESULT (*GetIntSlot)(Obj *, int32_t *);
typedef HRESULT (*GetAtSlot)(Obj *, int32_t, Obj **);
typedef HRESULT (*GetTextSlot)(Obj *, wchar_t **);
#define CALL(type, o, n) ((type) (o)->vtbl[n])

static Obj *child(Obj *o, int slot)
{
    Obj *r = NULL;
    if (o == NULL || CALL(GetObjSlot, o, slot)(o, &r) != S_OK)
        return NULL;
    return r;
}

static int count_of(Obj *o)
{
    int32_t n = 0;
    if (o == NULL || CALL(GetIntSlot, o, 10)(o, &n) != S_OK)
        return 0;
    return n;
}

static Obj *element_of(Obj *o, int i)
{
    Obj *r = NULL;
    return CALL(GetAtSlot, o, 8)(o, i, &r) == S_OK ? r : NULL;
}

static wchar_t *document_text(Obj *document)
{
    size_t used = 0;
    wchar_t *all = calloc(1, sizeof(wchar_t));
    Obj *pages = child(document, 25);
    for (int p = 0; p < count_of(pages); p++) {
        Obj *page = element_of(pages, p);
        Obj *layout = child(page, 9);
        Obj *blocks = child(layout, 8);
        for (int b = 0; b < count_of(blocks); b++) {
            Obj *block = element_of(blocks, b);
            int32_t type = -1;
            if (block != NULL)
                CALL(GetIntSlot, block, 8)(block, &type);
            Obj *textBlock = type == 0 ? child(block, 20) : NULL;
            Obj *text = child(textBlock, 32);
            Obj *paragraphs = child(text, 8);
            for (int i = 0; i < count_of(paragraphs); i++) {
                Obj *paragraph = element_of(paragraphs, i);
                wchar_t *s = NULL;
                if (paragraph != NULL && CALL(GetTextSlot, paragraph, 16)(paragraph, &s) == S_OK && s != NULL) {
                    size_t n = wcslen(s);
                    all = realloc(all, (used + n + 2) * sizeof(wchar_t));
                    wcscpy(all + used, s);
                    used += n;
                    all[used++] = L'\n';
                    all[used] = 0;
                    free(s);
                }
                obj_release(paragraph);
            }
            obj_release(paragraphs); obj_release(text); obj_release(textBlock); obj_release(block);
        }
        obj_release(blocks); obj_release(layout); obj_release(page);
    }
    obj_release(pages);
    return all;
}

/* ---- lists: a Collection of the core (Element 8, Count 10, GetEnumerator 7) that the
 * categories, objects and results hand their own slots on to ---- */

typedef struct List { Obj o; Collection *items; } List;

static void list_destroy(Obj *self) { obj_release(&((List *) self)->items->o); }
static HRESULT list_GetEnumerator(List *self, Obj **out) { return CALL(GetObjSlot, &self->items->o, 7)(&self->items->o, out); }
static HRESULT list_GetElement(List *self, int32_t i, Obj **out) { return CALL(GetAtSlot, &self->items->o, 8)(&self->items->o, i, out); }
static HRESULT list_GetCount(List *self, int32_t *out) { *out = self->items->count; return S_OK; }

static HRESULT list_DeleteAt(List *self, int32_t index)
{
    Collection *c = self->items;
    if (index < 0 || index >= c->count)
        return E_INVALIDARG;
    obj_release(c->items[index]);
    memmove(c->items + index, c->items + index + 1, (c->count - index - 1) * sizeof(Obj *));
    c->count--;
    return S_OK;
}

static void *list_new(Kind *kind)
{
    List *l = obj_new(kind, sizeof(List));
    l->items = collection_new();
    return l;
}

/* ---- classification objects, categories, training data ---- */

typedef struct ClassificationObject { Obj o; wchar_t *description; Bag words; } ClassificationObject;

static void object_destroy(Obj *self)
{
    free(((ClassificationObject *) self)->description);
    bag_free(&((ClassificationObject *) self)->words);
}

static HRESULT object_GetDescription(ClassificationObject *self, wchar_t **out) { return out_string(self->description, out); }

static HRESULT object_PutDescription(ClassificationObject *self, const wchar_t *value)
{
    free(self->description);
    self->description = wstr_dup(value != NULL ? value : L"");
    return S_OK;
}

static const SlotDef object_slots[] = {
    SLOT(7, object_GetDescription), SLOT(8, object_PutDescription), END_SLOTS };
static Kind ClassificationObjectKind = { "ClassificationObject", object_slots, 0, object_destroy, NULL };

static ClassificationObject *object_new(const wchar_t *description)
{
    ClassificationObject *o = obj_new(&ClassificationObjectKind, sizeof(ClassificationObject));
    o->description = wstr_dup(description);
    return o;
}

#define ITEM(list, type, i) ((type *) (list)->items->items[i])

static HRESULT objects_Add(List *self, Obj *item)
{
    if (item == NULL || item->kind != &ClassificationObjectKind)
        return E_INVALIDARG;
    obj_addref(item);
    collection_add(self->items, item);
    return S_OK;
}

static HRESULT objects_Find(List *self, const wchar_t *description, int32_t *out)
{
    *out = -1;
    for (int i = 0; i < self->items->count; i++)
        if (wcscmp(ITEM(self, ClassificationObject, i)->description, description) == 0) {
            *out = i;
            break;
        }
    return S_OK;
}

static const SlotDef objects_slots[] = {
    SLOT(7, list_GetEnumerator), SLOT(8, list_GetElement), SLOT(9, objects_Add), SLOT(10, list_DeleteAt),
    SLOT(12, list_GetCount), SLOT(13, objects_Find), SLOT(14, list_GetElement), END_SLOTS };
static Kind ClassificationObjectsKind = { "ClassificationObjects", objects_slots, 0, list_destroy, NULL };

typedef struct Category { Obj o; wchar_t *label; List *objects; } Category;

static void category_destroy(Obj *self)
{
    free(((Category *) self)->label);
    obj_release(&((Category *) self)->objects->o);
}

static HRESULT category_GetLabel(Category *self, wchar_t **out) { return out_string(self->label, out); }

static HRESULT category_PutLabel(Category *self, const wchar_t *value)
{
    free(self->label);
    self->label = wstr_dup(value != NULL ? value : L"");
    return S_OK;
}

static HRESULT category_GetObjects(Category *self, Obj **out) { return out_obj(&self->objects->o, out); }

static const SlotDef category_slots[] = {
    SLOT(7, category_GetLabel), SLOT(8, category_PutLabel), SLOT(9, category_GetObjects), END_SLOTS };
static Kind CategoryKind = { "Category", category_slots, 0, category_destroy, NULL };

static Category *category_add(List *categories, const wchar_t *label)
{
    Category *c = obj_new(&CategoryKind, sizeof(Category));
    c->label = wstr_dup(label);
    c->objects = list_new(&ClassificationObjectsKind);
    collection_add(categories->items, &c->o);
    return c;
}

static HRESULT categories_AddNew(List *self, const wchar_t *label, Obj **out)
{
    if (label == NULL)
        return E_INVALIDARG;
    return out_obj(&category_add(self, label)->o, out);
}

static HRESULT categories_Find(List *self, const wchar_t *label, int32_t *out)
{
    *out = -1;
    for (int i = 0; i < self->items->count; i++)
        if (wcscmp(ITEM(self, Category, i)->label, label) == 0) {
            *out = i;
            break;
        }
    return S_OK;
}

static const SlotDef categories_slots[] = {
    SLOT(7, list_GetEnumerator), SLOT(8, list_GetElement), SLOT(9, categories_AddNew), SLOT(10, list_DeleteAt),
    SLOT(12, list_GetCount), SLOT(13, categories_Find), SLOT(14, list_GetElement), END_SLOTS };
static Kind CategoriesKind = { "Categories", categories_slots, 0, list_destroy, NULL };

/* Files of training data and models are lines of "kind<TAB>text<TAB>number". */
static FILE *open_file(const wchar_t *path, const char *mode)
{
    if (path == NULL)
        return NULL;
    char *name = utf8_from_wstr(path);
    FILE *f = fopen(name, mode);
    free(name);
    return f;
}

static void write_line(FILE *f, const char *kind, const wchar_t *text, int number)
{
    char *utf8 = utf8_from_wstr(text);
    fprintf(f, "%s\t%s\t%d\n", kind, utf8, number);
    free(utf8);
}

static void write_bag(FILE *f, const Bag *b)
{
    for (int i = 0; i < b->count; i++)
        write_line(f, "word", b->words[i], b->times[i]);
}

/* Reads one line; *text is allocated, *number is 0 where the line has none. */
static int read_line(FILE *f, char *kind, wchar_t **text, int *number)
{
    char line[4096];
    if (fgets(line, sizeof line, f) == NULL)
        return 0;
    line[strcspn(line, "\r\n")] = 0;
    char *value = strchr(line, '\t'), *tail = value != NULL ? strchr(value + 1, '\t') : NULL;
    if (value == NULL) {
        kind[0] = 0;
        *text = wstr_dup(L"");
        return 1;
    }
    *value++ = 0;
    *number = 0;
    if (tail != NULL) {
        *tail = 0;
        *number = atoi(tail + 1);
    }
    snprintf(kind, 32, "%s", line);
    *text = wstr_from_utf8(value);
    return 1;
}

typedef struct TrainingData { Obj o; List *categories; } TrainingData;

static void data_destroy(Obj *self) { obj_release(&((TrainingData *) self)->categories->o); }
static HRESULT data_GetCategories(TrainingData *self, Obj **out) { return out_obj(&self->categories->o, out); }

static HRESULT data_SaveToFile(TrainingData *self, const wchar_t *path)
{
    FILE *f = open_file(path, "w");
    if (f == NULL)
        return E_FAIL;
    for (int i = 0; i < self->categories->items->count; i++) {
        Category *c = ITEM(self->categories, Category, i);
        write_line(f, "category", c->label, 0);
        for (int j = 0; j < c->objects->items->count; j++) {
            ClassificationObject *o = ITEM(c->objects, ClassificationObject, j);
            write_line(f, "object", o->description, 0);
            write_bag(f, &o->words);
        }
    }
    fclose(f);
    return S_OK;
}

static HRESULT data_LoadFromFile(TrainingData *self, const wchar_t *path)
{
    FILE *f = open_file(path, "r");
    if (f == NULL)
        return E_FILENOTFOUND;
    char kind[32];
    wchar_t *text;
    int number;
    Category *category = NULL;
    ClassificationObject *object = NULL;
    while (self->categories->items->count > 0)
        list_DeleteAt(self->categories, 0);
    while (read_line(f, kind, &text, &number)) {
        if (strcmp(kind, "category") == 0) {
            category = category_add(self->categories, text);
            object = NULL;
        } else if (strcmp(kind, "object") == 0 && category != NULL) {
            object = object_new(text);
            collection_add(category->objects->items, &object->o);
        } else if (strcmp(kind, "word") == 0 && object != NULL) {
            bag_add(&object->words, text, number);
        }
        free(text);
    }
    fclose(f);
    return S_OK;
}

static const SlotDef data_slots[] = {
    SLOT(7, data_GetCategories), SLOT(8, data_SaveToFile), SLOT(9, data_LoadFromFile), END_SLOTS };
static Kind TrainingDataKind = { "TrainingData", data_slots, 0, data_destroy, NULL };

/* ---- models and classification results ---- */

typedef struct Model { Obj o; int32_t classifierType; Strings *labels; Strings *languages; Bag *words; } Model;

static void model_destroy(Obj *self)
{
    Model *m = (Model *) self;
    for (int i = 0; i < m->labels->count; i++)
        bag_free(&m->words[i]);
    free(m->words);
    obj_release(&m->labels->o);
    obj_release(&m->languages->o);
}

/* Share of the object's distinct words that the category's training objects had. */
static double overlap(const Bag *object, const Bag *category)
{
    int shared = 0;
    for (int i = 0; i < object->count; i++)
        shared += bag_has(category, object->words[i]);
    return object->count > 0 ? (double) shared / object->count : 0;
}

/* Index of the best category, -1 when no category shares a word with the object. */
static int best_category(const Model *m, const Bag *object)
{
    int best = -1;
    double top = 0;
    for (int i = 0; i < m->labels->count; i++) {
        double p = overlap(object, &m->words[i]);
        if (p > top) {
            top = p;
            best = i;
        }
    }
    return best;
}

typedef struct ClassificationResult { Obj o; wchar_t *label; double probability; } ClassificationResult;

static void result_destroy(Obj *self) { free(((ClassificationResult *) self)->label); }
static HRESULT result_GetCategoryLabel(ClassificationResult *self, wchar_t **out) { return out_string(self->label, out); }
static HRESULT result_GetProbability(ClassificationResult *self, double *out) { *out = self->probability; return S_OK; }

static const SlotDef result_slots[] = {
    SLOT(7, result_GetCategoryLabel), SLOT(8, result_GetProbability), END_SLOTS };
static Kind ClassificationResultKind = { "ClassificationResult", result_slots, 0, result_destroy, NULL };

static const SlotDef results_slots[] = {
    SLOT(7, list_GetEnumerator), SLOT(8, list_GetElement), SLOT(9, list_GetElement), SLOT(10, list_GetCount), END_SLOTS };
static Kind ClassificationResultsKind = { "ClassificationResults", results_slots, 0, list_destroy, NULL };

/* The categories that share words with the object, the likeliest first. */
static HRESULT model_Classify(Model *self, Obj *object, Obj **out)
{
    if (object == NULL || object->kind != &ClassificationObjectKind)
        return E_INVALIDARG;
    const Bag *words = &((ClassificationObject *) object)->words;
    List *results = list_new(&ClassificationResultsKind);
    Collection *c = results->items;
    for (int i = 0; i < self->labels->count; i++) {
        double p = overlap(words, &self->words[i]);
        if (p <= 0)
            continue;
        ClassificationResult *r = obj_new(&ClassificationResultKind, sizeof(ClassificationResult));
        r->label = wstr_dup(self->labels->items[i]);
        r->probability = p;
        collection_add(c, &r->o);
        int at = c->count - 1;
        while (at > 0 && ((ClassificationResult *) c->items[at - 1])->probability < p) {
            c->items[at] = c->items[at - 1];
            at--;
        }
        c->items[at] = &r->o;
    }
    *out = &results->o;
    return S_OK;
}

static HRESULT model_GetCategoryLabels(Model *self, Obj **out) { return out_obj(&self->labels->o, out); }
static HRESULT model_GetLanguages(Model *self, Obj **out) { return out_obj(&self->languages->o, out); }
static HRESULT model_GetClassifierType(Model *self, int32_t *out) { *out = self->classifierType; return S_OK; }

static HRESULT model_SaveToFile(Model *self, const wchar_t *path)
{
    FILE *f = open_file(path, "w");
    if (f == NULL)
        return E_FAIL;
    write_line(f, "classifier", L"", self->classifierType);
    for (int i = 0; i < self->languages->count; i++)
        write_line(f, "language", self->languages->items[i], 0);
    for (int i = 0; i < self->labels->count; i++) {
        write_line(f, "category", self->labels->items[i], 0);
        write_bag(f, &self->words[i]);
    }
    fclose(f);
    return S_OK;
}

static const SlotDef model_slots[] = {
    SLOT(7, model_Classify), SLOT(8, model_GetCategoryLabels), SLOT(9, model_GetLanguages),
    SLOT(10, model_GetClassifierType), SLOT(11, model_SaveToFile), END_SLOTS };
static Kind ModelKind = { "Model", model_slots, 0, model_destroy, NULL };

static Model *model_new(int32_t classifierType)
{
    Model *m = obj_new(&ModelKind, sizeof(Model));
    m->classifierType = classifierType;
    m->labels = strings_new();
    m->languages = strings_new();
    return m;
}

static Bag *model_category(Model *m, const wchar_t *label)
{
    int i = strings_find(m->labels, label);
    if (i < 0) {
        strings_add(m->labels, label);
        m->words = realloc(m->words, m->labels->count * sizeof(Bag));
        i = m->labels->count - 1;
        memset(&m->words[i], 0, sizeof(Bag));
    }
    return &m->words[i];
}

static void model_learn(Model *m, const wchar_t *label, const Bag *object)
{
    Bag *words = model_category(m, label);
    for (int i = 0; i < object->count; i++)
        bag_add(words, object->words[i], object->times[i]);
    /* the stand-in's recognition reads English: a model that learned words is an English one */
    if (object->count > 0 && m->languages->count == 0)
        strings_add(m->languages, L"English");
}

static HRESULT engine_CreateModelFromFile(Obj *self, const wchar_t *path, Obj **out)
{
    (void) self;
    FILE *f = open_file(path, "r");
    if (f == NULL)
        return E_FILENOTFOUND;
    char kind[32];
    wchar_t *text;
    int number;
    Bag *words = NULL;
    Model *m = model_new(0);
    while (read_line(f, kind, &text, &number)) {
        if (strcmp(kind, "classifier") == 0)
            m->classifierType = number;
        else if (strcmp(kind, "language") == 0)
            strings_add(m->languages, text);
        else if (strcmp(kind, "category") == 0)
            words = model_category(m, text);
        else if (strcmp(kind, "word") == 0 && words != NULL)
            bag_add(words, text, number);
        free(text);
    }
    fclose(f);
    if (m->classifierType == 0) {
        obj_release(&m->o);
        return E_INVALIDARG;
    }
    *out = &m->o;
    return S_OK;
}

/* ---- trainer, its parameters, training and validation results ---- */

typedef struct TrainingParams { Obj o; int32_t classifierType, trainingMode; } TrainingParams;

static HRESULT training_GetClassifierType(TrainingParams *self, int32_t *out) { *out = self->classifierType; return S_OK; }
static HRESULT training_PutClassifierType(TrainingParams *self, int32_t value) { self->classifierType = value; return S_OK; }
static HRESULT training_GetTrainingMode(TrainingParams *self, int32_t *out) { *out = self->trainingMode; return S_OK; }
static HRESULT training_PutTrainingMode(TrainingParams *self, int32_t value) { self->trainingMode = value; return S_OK; }

static const SlotDef training_slots[] = {
    SLOT(7, training_GetClassifierType), SLOT(8, training_PutClassifierType),
    SLOT(9, training_GetTrainingMode), SLOT(10, training_PutTrainingMode), END_SLOTS };
static Kind TrainingParamsKind = { "TrainingParams", training_slots, 0, NULL, NULL };

typedef struct ValidationParams { Obj o; int32_t shouldPerformValidation, foldsCount; } ValidationParams;

static HRESULT validation_GetShould(ValidationParams *self, int32_t *out) { *out = self->shouldPerformValidation; return S_OK; }
static HRESULT validation_PutShould(ValidationParams *self, int32_t value) { self->shouldPerformValidation = (value & 0xFF) != 0; return S_OK; }
static HRESULT validation_GetFoldsCount(ValidationParams *self, int32_t *out) { *out = self->foldsCount; return S_OK; }
static HRESULT validation_PutFoldsCount(ValidationParams *self, int32_t value) { self->foldsCount = value; return S_OK; }

static const SlotDef validation_params_slots[] = {
    SLOT(7, validation_GetShould), SLOT(8, validation_PutShould),
    SLOT(9, validation_GetFoldsCount), SLOT(10, validation_PutFoldsCount), END_SLOTS };
static Kind ValidationParamsKind = { "ValidationParams", validation_params_slots, 0, NULL, NULL };

typedef struct ConfusionMatrix { Obj o; Strings *labels; int size; int32_t *cells; } ConfusionMatrix;

static void matrix_destroy(Obj *self)
{
    obj_release(&((ConfusionMatrix *) self)->labels->o);
    free(((ConfusionMatrix *) self)->cells);
}

static HRESULT matrix_GetAxisLabels(ConfusionMatrix *self, Obj **out) { return out_obj(&self->labels->o, out); }
static HRESULT matrix_GetSize(ConfusionMatrix *self, int32_t *out) { *out = self->size; return S_OK; }

static HRESULT matrix_GetElement(ConfusionMatrix *self, int32_t actual, int32_t found, int32_t *out)
{
    if (actual < 0 || found < 0 || actual >= self->size || found >= self->size)
        return E_INVALIDARG;
    *out = self->cells[actual * self->size + found];
    return S_OK;
}

static const SlotDef matrix_slots[] = {
    SLOT(7, matrix_GetAxisLabels), SLOT(8, matrix_GetSize), SLOT(9, matrix_GetElement), END_SLOTS };
static Kind ConfusionMatrixKind = { "ConfusionMatrix", matrix_slots, 0, matrix_destroy, NULL };

typedef struct ValidationResult { Obj o; double accuracy, deviation, precision, recall, fmeasure; ConfusionMatrix *matrix; } ValidationResult;

static void validation_destroy(Obj *self) { obj_release(&((ValidationResult *) self)->matrix->o); }
static HRESULT validation_GetAccuracy(ValidationResult *self, double *out) { *out = self->accuracy; return S_OK; }
static HRESULT validation_GetDeviation(ValidationResult *self, double *out) { *out = self->deviation; return S_OK; }
static HRESULT validation_GetPrecision(ValidationResult *self, double *out) { *out = self->precision; return S_OK; }
static HRESULT validation_GetRecall(ValidationResult *self, double *out) { *out = self->recall; return S_OK; }
static HRESULT validation_GetFMeasure(ValidationResult *self, double *out) { *out = self->fmeasure; return S_OK; }
static HRESULT validation_GetMatrix(ValidationResult *self, Obj **out) { return out_obj(&self->matrix->o, out); }

static const SlotDef validation_result_slots[] = {
    SLOT(7, validation_GetAccuracy), SLOT(8, validation_GetDeviation), SLOT(9, validation_GetPrecision),
    SLOT(10, validation_GetRecall), SLOT(11, validation_GetFMeasure), SLOT(12, validation_GetMatrix), END_SLOTS };
static Kind ValidationResultKind = { "ValidationResult", validation_result_slots, 0, validation_destroy, NULL };

typedef struct TrainingResult { Obj o; Model *model; ValidationResult *validation; } TrainingResult;

static void training_result_destroy(Obj *self)
{
    obj_release(&((TrainingResult *) self)->model->o);
    obj_release((Obj *) ((TrainingResult *) self)->validation);
}

static HRESULT training_result_GetModel(TrainingResult *self, Obj **out) { return out_obj(&self->model->o, out); }

static HRESULT training_result_GetValidationResult(TrainingResult *self, Obj **out)
{
    *out = NULL;
    return self->validation != NULL ? out_obj(&self->validation->o, out) : S_OK;
}

static const SlotDef training_result_slots[] = {
    SLOT(7, training_result_GetModel), SLOT(8, training_result_GetValidationResult), END_SLOTS };
static Kind TrainingResultKind = { "TrainingResult", training_result_slots, 0, training_result_destroy, NULL };

static const SlotDef training_results_slots[] = {
    SLOT(7, list_GetEnumerator), SLOT(8, list_GetElement), SLOT(9, list_GetElement), SLOT(10, list_GetCount), END_SLOTS };
static Kind TrainingResultsKind = { "TrainingResults", training_results_slots, 0, list_destroy, NULL };

/* Object j of each category belongs to fold j mod folds; with folds 0 the model learns them all. */
static Model *train(const List *categories, int32_t classifierType, int folds, int heldOut)
{
    Model *m = model_new(classifierType);
    for (int i = 0; i < categories->items->count; i++) {
        Category *c = ITEM(categories, Category, i);
        model_category(m, c->label);
        for (int j = 0; j < c->objects->items->count; j++)
            if (folds == 0 || j % folds != heldOut)
                model_learn(m, c->label, &ITEM(c->objects, ClassificationObject, j)->words);
    }
    return m;
}

static double square_root(double x)
{
    double r = x > 1 ? x : 1;
    for (int i = 0; i < 60; i++)
        r = (r + x / r) / 2;
    return r;
}

static ValidationResult *cross_validate(const List *categories, int32_t classifierType, int folds)
{
    int n = categories->items->count, foldsUsed = 0;
    ValidationResult *v = obj_new(&ValidationResultKind, sizeof(ValidationResult));
    ConfusionMatrix *x = obj_new(&ConfusionMatrixKind, sizeof(ConfusionMatrix));
    x->labels = strings_new();
    for (int i = 0; i < n; i++)
        strings_add(x->labels, ITEM(categories, Category, i)->label);
    x->size = n;
    x->cells = calloc((size_t) n * n, sizeof(int32_t));
    v->matrix = x;
    double sum = 0, squares = 0;
    for (int fold = 0; fold < folds; fold++) {
        Model *m = train(categories, classifierType, folds, fold);
        int tried = 0, right = 0;
        for (int i = 0; i < n; i++) {
            List *objects = ITEM(categories, Category, i)->objects;
            for (int j = fold; j < objects->items->count; j += folds) {
                int found = best_category(m, &ITEM(objects, ClassificationObject, j)->words);
                tried++;
                if (found >= 0)
                    x->cells[i * n + found]++;
                right += found == i;
            }
        }
        obj_release(&m->o);
        if (tried == 0)
            continue;
        double accuracy = (double) right / tried;
        sum += accuracy;
        squares += accuracy * accuracy;
        foldsUsed++;
    }
    v->accuracy = foldsUsed > 0 ? sum / foldsUsed : 0;
    double variance = foldsUsed > 0 ? squares / foldsUsed - v->accuracy * v->accuracy : 0;
    v->deviation = variance > 0 ? square_root(variance) : 0;
    for (int i = 0; i < n; i++) {
        int actual = 0, found = 0, hit = x->cells[i * n + i];
        for (int j = 0; j < n; j++) {
            actual += x->cells[i * n + j];
            found += x->cells[j * n + i];
        }
        double precision = found > 0 ? (double) hit / found : 0, recall = actual > 0 ? (double) hit / actual : 0;
        v->precision += precision / n;
        v->recall += recall / n;
        v->fmeasure += (precision + recall > 0 ? 2 * precision * recall / (precision + recall) : 0) / n;
    }
    return v;
}

typedef struct Trainer { Obj o; TrainingParams *training; ValidationParams *validation; } Trainer;

static void trainer_destroy(Obj *self)
{
    obj_release(&((Trainer *) self)->training->o);
    obj_release(&((Trainer *) self)->validation->o);
}

/* A model needs two categories with objects; cross-validation needs two folds at least. */
static HRESULT trainer_TrainModel(Trainer *self, Obj *data, Obj **out)
{
    if (data == NULL || data->kind != &TrainingDataKind)
        return E_INVALIDARG;
    const List *categories = ((TrainingData *) data)->categories;
    if (categories->items->count < 2)
        return E_INVALIDARG;
    for (int i = 0; i < categories->items->count; i++)
        if (ITEM(categories, Category, i)->objects->items->count == 0)
            return E_INVALIDARG;
    if (self->validation->shouldPerformValidation && self->validation->foldsCount < 2)
        return E_INVALIDARG;
    TrainingResult *r = obj_new(&TrainingResultKind, sizeof(TrainingResult));
    r->model = train(categories, self->training->classifierType, 0, 0);
    if (self->validation->shouldPerformValidation)
        r->validation = cross_validate(categories, self->training->classifierType, self->validation->foldsCount);
    List *results = list_new(&TrainingResultsKind);
    collection_add(results->items, &r->o);
    *out = &results->o;
    return S_OK;
}

static HRESULT trainer_GetTrainingParams(Trainer *self, Obj **out) { return out_obj(&self->training->o, out); }
static HRESULT trainer_GetValidationParams(Trainer *self, Obj **out) { return out_obj(&self->validation->o, out); }

static const SlotDef trainer_slots[] = {
    SLOT(7, trainer_TrainModel), SLOT(8, trainer_GetTrainingParams), SLOT(9, trainer_GetValidationParams), END_SLOTS };
static Kind TrainerKind = { "Trainer", trainer_slots, 0, trainer_destroy, NULL };

/* ---- the classification engine ---- */

static HRESULT classification_CreateTrainingData(Obj *self, Obj **out)
{
    (void) self;
    TrainingData *d = obj_new(&TrainingDataKind, sizeof(TrainingData));
    d->categories = list_new(&CategoriesKind);
    *out = &d->o;
    return S_OK;
}

static HRESULT classification_CreateObjectFromDocument(Obj *self, Obj *document, Obj **out)
{
    (void) self;
    if (document == NULL)
        return E_INVALIDARG;
    ClassificationObject *o = object_new(L"");
    wchar_t *text = document_text(document);
    split_words(text, &o->words, NULL);
    free(text);
    *out = &o->o;
    return S_OK;
}

static HRESULT classification_CreateTrainer(Obj *self, Obj **out)
{
    (void) self;
    Trainer *t = obj_new(&TrainerKind, sizeof(Trainer));
    t->training = obj_new(&TrainingParamsKind, sizeof(TrainingParams));
    t->training->classifierType = 4;     /* CT_Combined */
    t->training->trainingMode = 2;       /* TM_Balanced */
    t->validation = obj_new(&ValidationParamsKind, sizeof(ValidationParams));
    t->validation->foldsCount = 3;
    *out = &t->o;
    return S_OK;
}

static const SlotDef classification_slots[] = {
    SLOT(7, classification_CreateTrainingData), SLOT(9, classification_CreateObjectFromDocument),
    SLOT(10, classification_CreateTrainer), SLOT(11, engine_CreateModelFromFile), END_SLOTS };
static Kind ClassificationEngineKind = { "ClassificationEngine", classification_slots, 0, NULL, NULL };

HRESULT engine_CreateClassificationEngine(Obj *self, Obj **out)
{
    (void) self;
    *out = obj_new(&ClassificationEngineKind, sizeof(Obj));
    return S_OK;
}

/* ---- the comparator and its result ---- */

enum { KEPT, DELETED, INSERTED };
static const char *change_names[] = { "Kept", "Deleted", "Inserted" };

typedef struct Change { int kind; wchar_t *word; } Change;
typedef struct ComparisonResult { Obj o; int count; Change *changes; } ComparisonResult;

static void comparison_destroy(Obj *self)
{
    ComparisonResult *r = (ComparisonResult *) self;
    for (int i = 0; i < r->count; i++)
        free(r->changes[i].word);
    free(r->changes);
}

static void put_xml(FILE *f, const wchar_t *text)
{
    char *utf8 = utf8_from_wstr(text);
    for (char *c = utf8; *c; c++) {
        if (*c == '<') fputs("&lt;", f);
        else if (*c == '>') fputs("&gt;", f);
        else if (*c == '&') fputs("&amp;", f);
        else if (*c == '"') fputs("&quot;", f);
        else fputc(*c, f);
    }
    free(utf8);
}

/* The .docx container: a zip archive of stored (uncompressed) entries. */
static uint32_t crc32_of(const unsigned char *p, size_t n)
{
    uint32_t c = 0xFFFFFFFFu;
    for (size_t i = 0; i < n; i++) {
        c ^= p[i];
        for (int k = 0; k < 8; k++)
            c = (c >> 1) ^ (0xEDB88320u & (0u - (c & 1)));
    }
    return ~c;
}

static void put16(FILE *f, unsigned v) { fputc(v & 255, f); fputc((v >> 8) & 255, f); }
static void put32(FILE *f, uint32_t v) { put16(f, v & 0xFFFF); put16(f, v >> 16); }

static void write_zip(FILE *f, int count, const char **names, const char **data, const size_t *sizes)
{
    long offsets[4], start, end;
    for (int pass = 0; pass < 2; pass++) {
        if (pass == 1)
            start = ftell(f);
        for (int i = 0; i < count; i++) {
            if (pass == 0)
                offsets[i] = ftell(f);
            put32(f, pass == 0 ? 0x04034b50 : 0x02014b50);
            if (pass == 1)
                put16(f, 20);
            put16(f, 20); put16(f, 0); put16(f, 0); put16(f, 0); put16(f, 0x21);
            put32(f, crc32_of((const unsigned char *) data[i], sizes[i]));
            put32(f, sizes[i]); put32(f, sizes[i]);
            put16(f, strlen(names[i])); put16(f, 0);
            if (pass == 1) {
                put16(f, 0); put16(f, 0); put16(f, 0); put32(f, 0);
                put32(f, offsets[i]);
            }
            fputs(names[i], f);
            if (pass == 0)
                fwrite(data[i], 1, sizes[i], f);
        }
    }
    end = ftell(f);
    put32(f, 0x06054b50); put16(f, 0); put16(f, 0); put16(f, count); put16(f, count);
    put32(f, end - start); put32(f, start); put16(f, 0);
}

static void write_docx(FILE *f, const ComparisonResult *r)
{
    char *body = NULL;
    size_t size = 0;
    FILE *d = open_memstream(&body, &size);
    fputs("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>"
          "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p>", d);
    for (int i = 0; i < r->count; i++) {
        int kind = r->changes[i].kind;
        if (kind != KEPT)
            fprintf(d, "<w:%s w:id=\"%d\" w:author=\"Comparison\">", kind == DELETED ? "del" : "ins", i);
        fputs(kind == DELETED ? "<w:r><w:delText xml:space=\"preserve\">" : "<w:r><w:t xml:space=\"preserve\">", d);
        put_xml(d, r->changes[i].word);
        fputs(kind == DELETED ? " </w:delText></w:r>" : " </w:t></w:r>", d);
        if (kind != KEPT)
            fputs(kind == DELETED ? "</w:del>" : "</w:ins>", d);
    }
    fputs("</w:p></w:body></w:document>", d);
    fclose(d);
    const char *names[] = { "[Content_Types].xml", "_rels/.rels", "word/document.xml" };
    const char *data[] = {
        "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
        "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
        "<Default Extension=\"xml\" ContentType=\"application/xml\"/>"
        "<Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>",
        "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
        "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>",
        body };
    size_t sizes[] = { strlen(data[0]), strlen(data[1]), size };
    write_zip(f, 3, names, data, sizes);
    free(body);
}

/* Formats: 0 XML, one element per change; 1 JSON; 2 a .docx with the changes tracked. */
static HRESULT comparison_Export(ComparisonResult *self, const wchar_t *path, int32_t format, Obj *params)
{
    (void) params;
    if (format < 0 || format > 2)
        return E_INVALIDARG;
    FILE *f = open_file(path, "wb");
    if (f == NULL)
        return E_FAIL;
    if (format == 2) {
        write_docx(f, self);
    } else {
        fputs(format == 0 ? "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<Changes>\n" : "{ \"changes\": [", f);
        for (int i = 0, first = 1; i < self->count; i++) {
            if (self->changes[i].kind == KEPT)
                continue;
            if (format == 0) {
                fprintf(f, "  <Change Type=\"%s\" Position=\"%d\">", change_names[self->changes[i].kind], i);
                put_xml(f, self->changes[i].word);
                fputs("</Change>\n", f);
            } else {
                char *word = utf8_from_wstr(self->changes[i].word);
                fprintf(f, "%s\n  { \"type\": \"%s\", \"position\": %d, \"text\": \"%s\" }",
                        first ? "" : ",", change_names[self->changes[i].kind], i, word);
                free(word);
                first = 0;
            }
        }
        fputs(format == 0 ? "</Changes>\n" : "\n] }\n", f);
    }
    fclose(f);
    return S_OK;
}

static const SlotDef comparison_slots[] = { SLOT(9, comparison_Export), END_SLOTS };
static Kind ComparisonResultKind = { "ComparisonResult", comparison_slots, 0, comparison_destroy, NULL };

/* Word diff in reading order by the longest common subsequence; page indices are not used. */
static HRESULT comparator_CompareDocuments(Obj *self, Obj *reference, Obj *user, Obj *referencePages, Obj *userPages, Obj **out)
{
    (void) self; (void) referencePages; (void) userPages;
    if (reference == NULL || user == NULL)
        return E_INVALIDARG;
    Strings *a = strings_new(), *b = strings_new();
    wchar_t *text = document_text(reference);
    split_words(text, NULL, a);
    free(text);
    text = document_text(user);
    split_words(text, NULL, b);
    free(text);
    int n = a->count, m = b->count;
    int *lcs = calloc((size_t) (n + 1) * (m + 1), sizeof(int));
#define LCS(i, j) lcs[(i) * (m + 1) + (j)]
    for (int i = n - 1; i >= 0; i--)
        for (int j = m - 1; j >= 0; j--)
            LCS(i, j) = wcscmp(a->items[i], b->items[j]) == 0 ? LCS(i + 1, j + 1) + 1
                      : LCS(i + 1, j) > LCS(i, j + 1) ? LCS(i + 1, j) : LCS(i, j + 1);
    ComparisonResult *r = obj_new(&ComparisonResultKind, sizeof(ComparisonResult));
    r->changes = calloc(n + m + 1, sizeof(Change));
    for (int i = 0, j = 0; i < n || j < m; ) {
        Change *c = &r->changes[r->count++];
        if (i < n && j < m && wcscmp(a->items[i], b->items[j]) == 0) {
            c->kind = KEPT;
            c->word = wstr_dup(a->items[i]);
            i++, j++;
        } else if (j < m && (i == n || LCS(i, j + 1) >= LCS(i + 1, j))) {
            c->kind = INSERTED;
            c->word = wstr_dup(b->items[j++]);
        } else {
            c->kind = DELETED;
            c->word = wstr_dup(a->items[i++]);
        }
    }
#undef LCS
    free(lcs);
    obj_release(&a->o);
    obj_release(&b->o);
    *out = &r->o;
    return S_OK;
}

static const SlotDef comparator_slots[] = { SLOT(9, comparator_CompareDocuments), END_SLOTS };
static Kind ComparatorKind = { "Comparator", comparator_slots, 0, NULL, NULL };

HRESULT engine_CreateComparator(Obj *self, Obj **out)
{
    (void) self;
    *out = obj_new(&ComparatorKind, sizeof(Obj));
    return S_OK;
}

/* ---- connection points, which the samples' documents are asked for when a handler subscribes
 * to their events: each object keeps one, whose sinks are kept until Unadvise and are called
 * through IDispatch Invoke when recognition raises an event ---- */

#define MAX_SINKS 8
typedef HRESULT (*SinkSlot)(void *);
typedef struct DispParams { Variant *args; int32_t *namedArgs; uint32_t count, namedCount; } DispParams;
typedef HRESULT (*InvokeSlot)(void *, int32_t, const unsigned char *, uint32_t, uint16_t, DispParams *, void *, void *, uint32_t *);
typedef struct ConnectionPoint { Obj o; void *sinks[MAX_SINKS]; } ConnectionPoint;

static void connection_point_destroy(Obj *self)
{
    for (int i = 0; i < MAX_SINKS; i++)
        if (((ConnectionPoint *) self)->sinks[i] != NULL)
            ((SinkSlot) (*(void ***) ((ConnectionPoint *) self)->sinks[i])[2])(((ConnectionPoint *) self)->sinks[i]);
}

static HRESULT connection_point_Advise(ConnectionPoint *self, void *sink, int32_t *cookie)
{
    if (sink == NULL || cookie == NULL)
        return E_POINTER;
    for (int i = 0; i < MAX_SINKS; i++)
        if (self->sinks[i] == NULL) {
            ((SinkSlot) (*(void ***) sink)[1])(sink);
            self->sinks[i] = sink;
            *cookie = i + 1;
            return S_OK;
        }
    return E_FAIL;
}

static HRESULT connection_point_Unadvise(ConnectionPoint *self, int32_t cookie)
{
    if (cookie < 1 || cookie > MAX_SINKS || self->sinks[cookie - 1] == NULL)
        return E_INVALIDARG;
    ((SinkSlot) (*(void ***) self->sinks[cookie - 1])[2])(self->sinks[cookie - 1]);
    self->sinks[cookie - 1] = NULL;
    return S_OK;
}

static const SlotDef connection_point_slots[] = {
    SLOT(5, connection_point_Advise), SLOT(6, connection_point_Unadvise), END_SLOTS };
static Kind ConnectionPointKind = { "ConnectionPoint", connection_point_slots, 0, connection_point_destroy, NULL };

HRESULT container_FindConnectionPoint(Obj *owner, const void *iid, Obj **out)
{
    (void) iid;
    if (out == NULL)
        return E_POINTER;
    if (owner->events == NULL)
        owner->events = obj_new(&ConnectionPointKind, sizeof(ConnectionPoint));
    return out_obj(owner->events, out);
}

/* Calls each sink of the source with (source, number, last), or (source, number, cancel) where
 * cancel is given: a VARIANT_BOOL by reference that a sink may set. Dispatch arguments go last
 * first. */
void events_raise(Obj *source, int32_t dispId, int32_t number, int32_t last, int16_t *cancel)
{
    static const unsigned char IID_NULL[16];
    ConnectionPoint *cp = (ConnectionPoint *) source->events;
    Variant args[3] = {
        { cancel != NULL ? VT_BYREF | VT_BOOL : VT_I4, { 0 }, cancel != NULL ? (void *) cancel : (void *) (intptr_t) last, NULL },
        { VT_I4, { 0 }, (void *) (intptr_t) number, NULL },
        { VT_UNKNOWN, { 0 }, source, NULL } };
    DispParams params = { args, NULL, 3, 0 };
    for (int i = 0; cp != NULL && i < MAX_SINKS; i++)
        if (cp->sinks[i] != NULL)
            ((InvokeSlot) (*(void ***) cp->sinks[i])[6])(cp->sinks[i], dispId, IID_NULL, 0, 1 /* DISPATCH_METHOD */, &params, NULL, NULL, NULL);
}

/* ---- a page's image document: 002's "enhance local contrast" normalizes the contrast of the
 * page image (in tiles) before recognition, writing the result beside the temporary files, where
 * recognition reads it and removes it ---- */

typedef struct ImageDocument { Obj o; Obj *page; } ImageDocument;

static void image_destroy(Obj *self) { obj_release(((ImageDocument *) self)->page); }

static HRESULT image_EnhanceLocalContrast(ImageDocument *self)
{
    char **path = page_enhanced_image_path(self->page);
    PIX *pix = pixRead(*path != NULL ? *path : *page_image_path(self->page));
    PIX *gray = pix != NULL ? pixConvertTo8(pix, 0) : NULL;
    PIX *enhanced = gray != NULL ? pixContrastNorm(NULL, gray, 50, 50, 50, 1, 1) : NULL;
    char file[] = "/tmp/enhancedXXXXXX.png";
    int fd = enhanced != NULL ? mkstemps(file, 4) : -1;
    HRESULT hr = fd >= 0 && pixWrite(file, enhanced, IFF_PNG) == 0 ? S_OK : E_FAIL;
    if (fd >= 0)
        close(fd);
    if (hr == S_OK) {
        if (*path != NULL)
            unlink(*path);
        free(*path);
        *path = strdup(file);
    }
    pixDestroy(&enhanced);
    pixDestroy(&gray);
    pixDestroy(&pix);
    return hr;
}

static const SlotDef image_slots[] = { SLOT(44, image_EnhanceLocalContrast), END_SLOTS };
static Kind ImageDocumentKind = { "ImageDocument", image_slots, 1, image_destroy, NULL };

HRESULT page_GetImageDocument(Obj *self, Obj **out)
{
    ImageDocument *d = obj_new(&ImageDocumentKind, sizeof(ImageDocument));
    obj_addref(self);
    d->page = self;
    *out = &d->o;
    return S_OK;
}
