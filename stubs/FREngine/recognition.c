/*
 * Stand-in for the native OCR engine library: documents, pages, layout, blocks, paragraphs, words
 * and character parameters, as reached by the text-statistics sample (012), and the list of
 * predefined languages. Recognition is handed to Tesseract: Process reads each page image with
 * Leptonica and maps Tesseract's blocks, paragraphs, words and symbols onto the engine's objects,
 * with its dictionary flags, and marks a symbol suspicious when Tesseract's confidence is low.
 */
#include <string.h>
#include <unistd.h>
#include <tesseract/capi.h>
#include <leptonica/allheaders.h>
#include "standin.h"

#define SUSPICIOUS_CONFIDENCE 60.0f
#define UNRECOGNIZED_SYMBOL L'^'

/* Character parameters: filled by IParagraph.GetCharParams for one character. */
typedef struct CharParams { Obj o; int32_t isSuspicious; } CharParams;

static HRESULT charparams_GetIsSuspicious(CharParams *self, int32_t *out) { *out = self->isSuspicious; return S_OK; }
static HRESULT charparams_PutIsSuspicious(CharParams *self, int32_t value) { self->isSuspicious = value != 0; return S_OK; }

static const SlotDef charparams_slots[] = {
    SLOT(22, charparams_GetIsSuspicious), SLOT(23, charparams_PutIsSuspicious), END_SLOTS };
static Kind CharParamsKind = { "CharParams", charparams_slots, 0, NULL, NULL };

HRESULT engine_CreateCharParams(Obj *self, Obj **out)
{
    (void) self;
    *out = obj_new(&CharParamsKind, sizeof(CharParams));
    return S_OK;
}

/* Words. */
typedef struct Word { Obj o; wchar_t *text; int32_t fromDictionary; } Word;

static void word_destroy(Obj *self) { free(((Word *) self)->text); }
static HRESULT word_GetText(Word *self, wchar_t **out) { return out_string(self->text, out); }
static HRESULT word_GetIsWordFromDictionary(Word *self, int32_t *out) { *out = self->fromDictionary; return S_OK; }

static const SlotDef word_slots[] = {
    SLOT(9, word_GetText), SLOT(12, word_GetIsWordFromDictionary), END_SLOTS };
static Kind WordKind = { "Word", word_slots, 0, word_destroy, NULL };

/* Paragraphs: the text with one space between words, a suspicious flag per character, and the
 * words. */
typedef struct Paragraph { Obj o; wchar_t *text; int length; unsigned char *suspicious; Collection *words; } Paragraph;

static void paragraph_destroy(Obj *self)
{
    Paragraph *p = (Paragraph *) self;
    free(p->text);
    free(p->suspicious);
    obj_release(&p->words->o);
}

static HRESULT paragraph_GetWords(Paragraph *self, Obj **out) { return out_obj(&self->words->o, out); }
static HRESULT paragraph_GetText(Paragraph *self, wchar_t **out) { return out_string(self->text, out); }
static HRESULT paragraph_GetLength(Paragraph *self, int32_t *out) { *out = self->length; return S_OK; }

static HRESULT paragraph_GetCharParams(Paragraph *self, int32_t position, CharParams *params)
{
    if (params == NULL)
        return E_POINTER;
    if (position < 0 || position >= self->length)
        return E_INVALIDARG;
    params->isSuspicious = self->suspicious[position];
    return S_OK;
}

static const SlotDef paragraph_slots[] = {
    SLOT(11, paragraph_GetWords), SLOT(16, paragraph_GetText), SLOT(17, paragraph_GetLength),
    SLOT(18, paragraph_GetCharParams), END_SLOTS };
static Kind ParagraphKind = { "Paragraph", paragraph_slots, 0, paragraph_destroy, NULL };

static void paragraph_append(Paragraph *p, wchar_t c, int suspicious)
{
    p->text = realloc(p->text, (p->length + 2) * sizeof(wchar_t));
    p->suspicious = realloc(p->suspicious, p->length + 1);
    p->text[p->length] = c;
    p->suspicious[p->length] = (unsigned char) suspicious;
    p->text[++p->length] = 0;
}

/* Text, and the block that holds it. The block object serves both the IBlock and the ITextBlock
 * view, so GetAsTextBlock hands back the same object. */
typedef struct Text { Obj o; Collection *paragraphs; } Text;

static void text_destroy(Obj *self) { obj_release(&((Text *) self)->paragraphs->o); }
static HRESULT text_GetParagraphs(Text *self, Obj **out) { return out_obj(&self->paragraphs->o, out); }

static const SlotDef text_slots[] = { SLOT(8, text_GetParagraphs), END_SLOTS };
static Kind TextKind = { "Text", text_slots, 0, text_destroy, NULL };

enum { BT_Text = 0, BT_RasterPicture = 1 };

typedef struct Block { Obj o; int32_t type; Text *text; } Block;

static void block_destroy(Obj *self) { if (((Block *) self)->text) obj_release(&((Block *) self)->text->o); }
static HRESULT block_GetType(Block *self, int32_t *out) { *out = self->type; return S_OK; }

static HRESULT block_GetAsTextBlock(Block *self, Obj **out)
{
    return self->type == BT_Text ? out_obj(&self->o, out) : E_NOINTERFACE;
}

static HRESULT block_GetText(Block *self, Obj **out) { return out_obj(&self->text->o, out); }

static const SlotDef block_slots[] = {
    SLOT(8, block_GetType), SLOT(20, block_GetAsTextBlock), SLOT(32, block_GetText), END_SLOTS };
static Kind BlockKind = { "Block", block_slots, 0, block_destroy, NULL };

/* Layout and page. */
typedef struct Layout { Obj o; Collection *blocks; } Layout;

static void layout_destroy(Obj *self) { obj_release(&((Layout *) self)->blocks->o); }
static HRESULT layout_GetBlocks(Layout *self, Obj **out) { return out_obj(&self->blocks->o, out); }

static const SlotDef layout_slots[] = { SLOT(8, layout_GetBlocks), END_SLOTS };
static Kind LayoutKind = { "Layout", layout_slots, 0, layout_destroy, NULL };

typedef struct Page { Obj o; char *imagePath; Layout *layout; int recognized; char *enhancedImagePath; } Page;

static void page_destroy(Obj *self)
{
    free(((Page *) self)->imagePath);
    free(((Page *) self)->enhancedImagePath);
    obj_release(&((Page *) self)->layout->o);
}

static HRESULT page_GetLayout(Page *self, Obj **out) { return out_obj(&self->layout->o, out); }

char **page_image_path(Obj *page) { return &((Page *) page)->imagePath; }
char **page_enhanced_image_path(Obj *page) { return &((Page *) page)->enhancedImagePath; }

static const SlotDef page_slots[] = {
    SLOT(8, page_GetImageDocument), SLOT(9, page_GetLayout), SLOT(13, page_GetPlainText),
    SLOT(14, page_GetSourceImagePath), SLOT(15, page_PreprocessAnalyzeRecognize), END_SLOTS };
static Kind PageKind = { "Page", page_slots, 1, page_destroy, NULL, 1 };

static int is_text_type(TessPolyBlockType t)
{
    return t == PT_FLOWING_TEXT || t == PT_HEADING_TEXT || t == PT_PULLOUT_TEXT
        || t == PT_VERTICAL_TEXT || t == PT_CAPTION_TEXT;
}

/* Maps Tesseract's result for one page image onto the page's layout; a temporary image that
 * EnhanceLocalContrast wrote is read instead, and removed. */
static HRESULT recognize_page(Page *page)
{
    PIX *pix = pixRead(page->enhancedImagePath != NULL ? page->enhancedImagePath : page->imagePath);
    if (page->enhancedImagePath != NULL) {
        unlink(page->enhancedImagePath);
        free(page->enhancedImagePath);
        page->enhancedImagePath = NULL;
    }
    if (pix == NULL)
        return E_FAIL;
    TessBaseAPI *api = TessBaseAPICreate();
    if (TessBaseAPIInit3(api, NULL, engine_tesseract_language()) != 0) {
        TessBaseAPIDelete(api);
        pixDestroy(&pix);
        return E_FAIL;
    }
    TessBaseAPISetImage2(api, pix);
    HRESULT hr = TessBaseAPIRecognize(api, NULL) == 0 ? S_OK : E_FAIL;
    TessResultIterator *it = hr == S_OK ? TessBaseAPIGetIterator(api) : NULL;
    Block *block = NULL;
    Paragraph *paragraph = NULL;
    if (it != NULL) {
        const TessPageIterator *pi = TessResultIteratorGetPageIteratorConst(it);
        do {
            if (block == NULL || TessPageIteratorIsAtBeginningOf(pi, RIL_BLOCK)) {
                block = obj_new(&BlockKind, sizeof(Block));
                TessPolyBlockType t = TessPageIteratorBlockType(pi);
                /* Tesseract gives a table's text but no cells, so a table is read as text. */
                block->type = is_text_type(t) || t == PT_TABLE ? BT_Text : BT_RasterPicture;
                block->text = obj_new(&TextKind, sizeof(Text));
                block->text->paragraphs = collection_new();
                collection_add(page->layout->blocks, &block->o);
                paragraph = NULL;
            }
            if (paragraph == NULL || TessPageIteratorIsAtBeginningOf(pi, RIL_PARA)) {
                paragraph = obj_new(&ParagraphKind, sizeof(Paragraph));
                paragraph->text = wstr_dup(L"");
                paragraph->words = collection_new();
                collection_add(block->text->paragraphs, &paragraph->o);
            }
            if (TessPageIteratorIsAtBeginningOf(pi, RIL_WORD)) {
                char *utf8 = TessResultIteratorGetUTF8Text(it, RIL_WORD);
                if (utf8 == NULL)
                    continue;
                if (paragraph->length > 0)
                    paragraph_append(paragraph, L' ', 0);
                Word *word = obj_new(&WordKind, sizeof(Word));
                word->text = wstr_from_utf8(utf8);
                word->fromDictionary = TessResultIteratorWordIsFromDictionary(it) != 0;
                collection_add(paragraph->words, &word->o);
                TessDeleteText(utf8);
            }
            char *symbol = TessResultIteratorGetUTF8Text(it, RIL_SYMBOL);
            int suspicious = TessResultIteratorConfidence(it, RIL_SYMBOL) < SUSPICIOUS_CONFIDENCE;
            wchar_t *chars = wstr_from_utf8(symbol != NULL ? symbol : "");
            if (*chars == 0)
                paragraph_append(paragraph, UNRECOGNIZED_SYMBOL, 1);
            for (wchar_t *c = chars; *c; c++)
                paragraph_append(paragraph, *c, suspicious);
            free(chars);
            TessDeleteText(symbol);
        } while (TessResultIteratorNext(it, RIL_SYMBOL));
        TessResultIteratorDelete(it);
    }
    TessBaseAPIEnd(api);
    TessBaseAPIDelete(api);
    pixDestroy(&pix);
    page->recognized = 1;
    return hr;
}

/* Documents. */
typedef struct Document { Obj o; Collection *pages; int64_t allocatedSize; } Document;

static void document_destroy(Obj *self) { obj_release(&((Document *) self)->pages->o); }

/* Paths come as the programs write them; the engine's own platform takes '\' as a separator. */
static HRESULT document_AddImageFile(Document *self, const wchar_t *path, Obj *password, Obj *pageIndices)
{
    (void) password; (void) pageIndices;
    if (path == NULL)
        return E_INVALIDARG;
    char *file = utf8_from_wstr(path);
    for (char *c = file; *c; c++)
        if (*c == '\\')
            *c = '/';
    PIX *pix = pixRead(file);
    if (pix == NULL) {
        free(file);
        return E_FILENOTFOUND;
    }
    self->allocatedSize += (int64_t) pixGetWpl(pix) * 4 * pixGetHeight(pix);
    pixDestroy(&pix);
    Page *page = obj_new(&PageKind, sizeof(Page));
    page->imagePath = file;
    page->layout = obj_new(&LayoutKind, sizeof(Layout));
    page->layout->blocks = collection_new();
    collection_add(self->pages, &page->o);
    return S_OK;
}

/* Raises the document's events per page: page processed (its recognition stage) and progress in
 * percent; a handler that sets cancel stops the work after that page, and the call succeeds. */
enum { DISPID_OnProgress = 1, DISPID_OnPageProcessed = 3, PPS_Recognition = 3 };

static HRESULT document_Process(Document *self, Obj *processingParams)
{
    (void) processingParams;
    int16_t cancel = 0;
    for (int i = 0; i < self->pages->count && !cancel; i++) {
        Page *page = (Page *) self->pages->items[i];
        if (!page->recognized) {
            HRESULT hr = recognize_page(page);
            if (hr != S_OK)
                return hr;
            events_raise(&self->o, DISPID_OnPageProcessed, i, PPS_Recognition, NULL);
        }
        events_raise(&self->o, DISPID_OnProgress, (i + 1) * 100 / self->pages->count, 0, &cancel);
    }
    return S_OK;
}

static HRESULT document_GetPages(Document *self, Obj **out) { return out_obj(&self->pages->o, out); }

static HRESULT document_Close(Document *self)
{
    obj_release(&self->pages->o);
    self->pages = collection_new();
    self->allocatedSize = 0;
    return S_OK;
}

static HRESULT document_GetAllocatedSize(Document *self, int64_t *out) { *out = self->allocatedSize; return S_OK; }

static const SlotDef document_slots[] = {
    SLOT(8, document_Process), SLOT(10, document_Preprocess), SLOT(14, document_Process), SLOT(20, document_AddImageFile), SLOT(25, document_GetPages),
    SLOT(33, document_Close), SLOT(49, document_GetAllocatedSize), END_SLOTS };
static Kind DocumentKind = { "FRDocument", document_slots, 1, document_destroy, NULL, 1 };

HRESULT engine_CreateFRDocument(Obj *self, Obj **out)
{
    (void) self;
    Document *d = obj_new(&DocumentKind, sizeof(Document));
    d->pages = collection_new();
    *out = &d->o;
    return S_OK;
}

/* Predefined languages: those Tesseract has data for, under the engine's names. */
typedef struct Language { Obj o; const wchar_t *internalName; } Language;

static HRESULT language_GetInternalName(Language *self, wchar_t **out) { return out_string(self->internalName, out); }
static HRESULT language_GetLanguageCategory(Language *self, int32_t *out) { (void) self; *out = 0; /* LC_CoreLanguage */ return S_OK; }

static const SlotDef language_slots[] = {
    SLOT(9, language_GetInternalName), SLOT(11, language_GetLanguageCategory), END_SLOTS };
static Kind LanguageKind = { "PredefinedLanguage", language_slots, 0, NULL, NULL };

static const struct { const char *code; const wchar_t *name; } language_names[] = {
    { "eng", L"English" }, { "deu", L"German" }, { "fra", L"French" }, { "spa", L"Spanish" },
    { "ita", L"Italian" }, { "rus", L"Russian" }, { "por", L"Portuguese" }, { "nld", L"Dutch" } };

const char *engine_tesseract_language(void) { return "eng"; }

HRESULT engine_GetPredefinedLanguages(Obj *self, Obj **out)
{
    (void) self;
    Collection *list = collection_new();
    TessBaseAPI *api = TessBaseAPICreate();
    if (TessBaseAPIInit3(api, NULL, engine_tesseract_language()) == 0) {
        char **codes = TessBaseAPIGetAvailableLanguagesAsVector(api);
        for (char **c = codes; c != NULL && *c != NULL; c++)
            for (size_t i = 0; i < sizeof(language_names) / sizeof(language_names[0]); i++)
                if (strcmp(*c, language_names[i].code) == 0) {
                    Language *l = obj_new(&LanguageKind, sizeof(Language));
                    l->internalName = language_names[i].name;
                    collection_add(list, &l->o);
                }
        TessDeleteTextArray(codes);
    }
    TessBaseAPIEnd(api);
    TessBaseAPIDelete(api);
    *out = &list->o;
    return S_OK;
}
