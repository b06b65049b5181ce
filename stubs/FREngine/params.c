/*
 * Stand-in for the native OCR engine library: the processing parameters that the samples 001 and
 * 002 set (recognizer languages, page preprocessing, page and document processing), with the
 * user-pattern settings that 021 sets on the recognizer (patterns.c reads them), and the
 * document's Preprocess. The stand-in's recognition reads the languages Tesseract has data for
 * and does no image preprocessing, so these objects keep the values they are given.
 */
#include "standin.h"

static Kind TextLanguageKind = { "TextLanguage", NULL, 0, NULL, NULL };

static void recognizer_destroy(Obj *self)
{
    RecognizerParams *p = (RecognizerParams *) self;
    free(p->language);
    free(p->userPatternsFile);
    obj_release(p->textLanguage);
}

static HRESULT recognizer_SetPredefinedTextLanguage(RecognizerParams *self, const wchar_t *language)
{
    if (language == NULL || *language == 0)
        return E_INVALIDARG;
    free(self->language);
    self->language = wstr_dup(language);
    return S_OK;
}

static HRESULT recognizer_GetUseBuiltInPatterns(RecognizerParams *self, int32_t *out) { *out = self->useBuiltInPatterns; return S_OK; }
static HRESULT recognizer_PutUseBuiltInPatterns(RecognizerParams *self, int32_t value) { self->useBuiltInPatterns = value != 0; return S_OK; }
static HRESULT recognizer_GetTextLanguage(RecognizerParams *self, Obj **out) { return out_obj(self->textLanguage, out); }

static HRESULT recognizer_PutTextLanguage(RecognizerParams *self, Obj *value)
{
    if (value == NULL)
        return E_INVALIDARG;
    obj_addref(value);
    obj_release(self->textLanguage);
    self->textLanguage = value;
    return S_OK;
}

static HRESULT recognizer_GetUserPatternsFile(RecognizerParams *self, wchar_t **out) { return out_string(self->userPatternsFile, out); }

static HRESULT recognizer_PutUserPatternsFile(RecognizerParams *self, const wchar_t *value)
{
    free(self->userPatternsFile);
    self->userPatternsFile = wstr_dup(value != NULL ? value : L"");
    return S_OK;
}

static HRESULT recognizer_GetTrainUserPatterns(RecognizerParams *self, int32_t *out) { *out = self->trainUserPatterns; return S_OK; }
static HRESULT recognizer_PutTrainUserPatterns(RecognizerParams *self, int32_t value) { self->trainUserPatterns = value != 0; return S_OK; }

static const SlotDef recognizer_slots[] = {
    SLOT(20, recognizer_GetUseBuiltInPatterns), SLOT(21, recognizer_PutUseBuiltInPatterns),
    SLOT(24, recognizer_GetTextLanguage), SLOT(25, recognizer_PutTextLanguage),
    SLOT(32, recognizer_GetUserPatternsFile), SLOT(33, recognizer_PutUserPatternsFile),
    SLOT(37, recognizer_SetPredefinedTextLanguage),
    SLOT(42, recognizer_GetTrainUserPatterns), SLOT(43, recognizer_PutTrainUserPatterns), END_SLOTS };
static Kind RecognizerParamsKind = { "RecognizerParams", recognizer_slots, 0, recognizer_destroy, NULL };

/* New recognizer params read English, with the pattern settings of the last profile file. */
HRESULT engine_CreateRecognizerParams(Obj *self, Obj **out)
{
    (void) self;
    RecognizerParams *p = obj_new(&RecognizerParamsKind, sizeof(RecognizerParams));
    p->language = wstr_dup(L"English");
    p->textLanguage = obj_new(&TextLanguageKind, sizeof(Obj));
    recognizer_take_profile(p);
    *out = &p->o;
    return S_OK;
}

typedef struct PagePreprocessingParams { Obj o; int32_t correctOrientationMode; } PagePreprocessingParams;

static HRESULT preprocessing_GetCorrectOrientationMode(PagePreprocessingParams *self, int32_t *out) { *out = self->correctOrientationMode; return S_OK; }
static HRESULT preprocessing_PutCorrectOrientationMode(PagePreprocessingParams *self, int32_t value) { self->correctOrientationMode = value; return S_OK; }

static const SlotDef preprocessing_slots[] = {
    SLOT(18, preprocessing_GetCorrectOrientationMode), SLOT(19, preprocessing_PutCorrectOrientationMode), END_SLOTS };
static Kind PagePreprocessingParamsKind = { "PagePreprocessingParams", preprocessing_slots, 0, NULL, NULL };

HRESULT engine_CreatePagePreprocessingParams(Obj *self, Obj **out)
{
    (void) self;
    *out = obj_new(&PagePreprocessingParamsKind, sizeof(PagePreprocessingParams));
    return S_OK;
}

static void page_processing_destroy(Obj *self) { obj_release(&((PageProcessingParams *) self)->recognizer->o); }
static HRESULT page_processing_GetRecognizerParams(PageProcessingParams *self, Obj **out) { return out_obj(&self->recognizer->o, out); }
static HRESULT page_processing_GetProhibitColorObjects(PageProcessingParams *self, int32_t *out) { *out = self->prohibitColorObjects; return S_OK; }
static HRESULT page_processing_PutProhibitColorObjects(PageProcessingParams *self, int32_t value) { self->prohibitColorObjects = (value & 0xFF) != 0; return S_OK; }

static const SlotDef page_processing_slots[] = {
    SLOT(10, page_processing_GetRecognizerParams), SLOT(24, page_processing_GetProhibitColorObjects),
    SLOT(25, page_processing_PutProhibitColorObjects), END_SLOTS };
static Kind PageProcessingParamsKind = { "PageProcessingParams", page_processing_slots, 0, page_processing_destroy, NULL };

typedef struct DocumentProcessingParams { Obj o; PageProcessingParams *page; } DocumentProcessingParams;

static void document_processing_destroy(Obj *self) { obj_release(&((DocumentProcessingParams *) self)->page->o); }
static HRESULT document_processing_GetPageProcessingParams(DocumentProcessingParams *self, Obj **out) { return out_obj(&self->page->o, out); }

static const SlotDef document_processing_slots[] = { SLOT(9, document_processing_GetPageProcessingParams), END_SLOTS };
static Kind DocumentProcessingParamsKind = { "DocumentProcessingParams", document_processing_slots, 0, document_processing_destroy, NULL };

HRESULT engine_CreateDocumentProcessingParams(Obj *self, Obj **out)
{
    DocumentProcessingParams *p = obj_new(&DocumentProcessingParamsKind, sizeof(DocumentProcessingParams));
    p->page = obj_new(&PageProcessingParamsKind, sizeof(PageProcessingParams));
    engine_CreateRecognizerParams(self, (Obj **) &p->page->recognizer);
    *out = &p->o;
    return S_OK;
}

/* Preprocessing corrects the page images before recognition; the stand-in takes them as they are
 * and only checks the parameter objects it is given. */
HRESULT document_Preprocess(Obj *self, Obj *preprocessing, Obj *extraction, Obj *recognizer)
{
    (void) self; (void) extraction;
    if (preprocessing != NULL && preprocessing->kind != &PagePreprocessingParamsKind)
        return E_INVALIDARG;
    if (recognizer != NULL && recognizer->kind != &RecognizerParamsKind)
        return E_INVALIDARG;
    return S_OK;
}
