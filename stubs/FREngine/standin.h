/*
 * Stand-in for the native OCR engine library (libFREngine.so) that the FREngine binding (part 007)
 * loads. The real engine cannot be had here; this library answers the vtable slots that the
 * programs reach, and hands recognition to Tesseract. Every object starts with its vtable pointer,
 * as the binding expects; documents and pages also hand out, from QueryInterface(IUnknown), an
 * IUnknown 4 pointers in, where the binding's enumerators and event sinks read them back. A kind
 * lists the slots it answers as {index, function} pairs; every other slot returns E_NOTIMPL, so a
 * consumer's slots are added by adding pairs (and kinds) in that consumer's file.
 */
#ifndef STANDIN_H
#define STANDIN_H

#include <stdint.h>
#include <stdlib.h>
#include <wchar.h>

typedef int32_t HRESULT;
#define S_OK 0
#define S_FALSE 1
#define E_NOTIMPL ((HRESULT) 0x80004001)
#define E_NOINTERFACE ((HRESULT) 0x80004002)
#define E_POINTER ((HRESULT) 0x80004003)
#define E_FAIL ((HRESULT) 0x80004005)
#define E_INVALIDARG ((HRESULT) 0x80070057)
#define E_FILENOTFOUND ((HRESULT) 0x80070002)
#define CLASS_E_NOTLICENSED ((HRESULT) 0x80040112)

#define MAX_SLOTS 128

typedef struct Obj Obj;
typedef void (*AnySlot)(void);

typedef struct SlotDef { int index; AnySlot fn; } SlotDef;

typedef struct Kind {
    const char *name;
    const SlotDef *slots;          /* ends with {0, NULL} */
    int hasEvents;                 /* answers QueryInterface for IConnectionPointContainer */
    void (*destroy)(Obj *self);    /* releases what the object holds; may be NULL */
    void **vtbl;                   /* built on first use */
    int standardUnknown;           /* QueryInterface(IUnknown) hands out Obj.unknown */
} Kind;

struct Obj {
    void **vtbl;
    long refs;
    Kind *kind;
    Obj *events;                   /* the connection point that keeps the event sinks, once asked for */
    void **unknown;                /* 4 pointers in: an IUnknown that stands for the object */
};

#define SLOT(i, f) { (i), (AnySlot) (f) }
#define END_SLOTS { 0, NULL }

void *obj_new(Kind *kind, size_t size);
void obj_addref(Obj *o);
void obj_release(Obj *o);
HRESULT out_obj(Obj *o, Obj **out);            /* AddRefs and writes an object result */
HRESULT out_string(const wchar_t *s, wchar_t **out);
wchar_t *wstr_dup(const wchar_t *s);
wchar_t *wstr_from_utf8(const char *s);
char *utf8_from_wstr(const wchar_t *s);

/* A list of objects, answering Element (8), Count (10) and GetEnumerator (7). */
typedef struct Collection { Obj o; Obj **items; int count; } Collection;
Collection *collection_new(void);
void collection_add(Collection *c, Obj *item);   /* takes over the caller's reference */

/* Parts of the engine object that live in the consumers' files. */
HRESULT engine_CreateFRDocument(Obj *self, Obj **out);
HRESULT engine_CreateCharParams(Obj *self, Obj **out);
HRESULT engine_GetPredefinedLanguages(Obj *self, Obj **out);
HRESULT engine_CreateDocumentProcessingParams(Obj *self, Obj **out);   /* params.c (001, 002) */
HRESULT engine_CreatePagePreprocessingParams(Obj *self, Obj **out);
HRESULT engine_CreateRecognizerParams(Obj *self, Obj **out);
HRESULT document_Preprocess(Obj *self, Obj *preprocessing, Obj *extraction, Obj *recognizer);
HRESULT engine_CreateClassificationEngine(Obj *self, Obj **out);       /* samples.c (001, 002) */
HRESULT engine_CreateComparator(Obj *self, Obj **out);
HRESULT container_FindConnectionPoint(Obj *owner, const void *iid, Obj **out);
void events_raise(Obj *source, int32_t dispId, int32_t number, int32_t last, int16_t *cancel);
HRESULT page_GetImageDocument(Obj *self, Obj **out);                 /* samples.c; its image is */
char **page_image_path(Obj *page);                                    /* this path (recognition.c) */
char **page_enhanced_image_path(Obj *page);     /* a temporary image that recognition reads instead */
const char *engine_tesseract_language(void);
HRESULT engine_GetMultiProcessingParams(Obj *self, Obj **out);
HRESULT engine_CreateEmptyUserPattern(Obj *self, const wchar_t *fileName);
HRESULT engine_LoadProfile(Obj *self, const wchar_t *fileName);

/* Parts of the page object that live in the consumers' files. */
HRESULT page_GetPlainText(Obj *self, Obj **out);
HRESULT page_GetSourceImagePath(Obj *self, wchar_t **out);
HRESULT page_PreprocessAnalyzeRecognize(Obj *self, Obj *pageProcessingParams);

/* The processing parameters (params.c), shared by 001/002's settings and 021's user patterns. */
typedef struct RecognizerParams {
    Obj o; wchar_t *language; int32_t useBuiltInPatterns, trainUserPatterns; wchar_t *userPatternsFile; Obj *textLanguage;
} RecognizerParams;
typedef struct PageProcessingParams { Obj o; RecognizerParams *recognizer; int32_t prohibitColorObjects; } PageProcessingParams;
void recognizer_take_profile(RecognizerParams *recognizer);   /* patterns.c: the last profile's pattern settings */

#endif
