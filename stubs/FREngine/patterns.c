/*
 * Stand-in for the native OCR engine library: the user patterns that the utility 021
 * (UserPatternTrainingUtility) trains and applies, with the processing parameters, profile file
 * and page slots that reach them. A page is read with Tesseract, and a character's pattern is its
 * shape: the character's box in the binarized page cut into 16 x 16 cells, each set when a third
 * of it is dark.
 *  - A pattern file (.ptn) is text: the line "#user patterns", then one line a pattern, the
 *    character (UTF-8), a space and the 256 cells in hex. CreateEmptyUserPattern writes the first
 *    line only.
 *  - Training (RecognizerParams.TrainUserPatterns with UserPatternsFile) adds the shapes of the
 *    page's characters, as read, to the file; a shape already there is kept once.
 *  - Applying (UserPatternsFile without training) reads each character as the nearest pattern of
 *    the file when the shapes differ in at most an eighth of the cells. A character that no
 *    pattern matches keeps Tesseract's reading when UseBuiltInPatterns is on, and is '^' (not
 *    recognized) when it is off. A missing or foreign pattern file is an error.
 *  - New recognizer params take the pattern settings of the last profile file that LoadProfile
 *    read ("[RecognizerParams]" lines "Name=Value").
 *  - A page's PreprocessAnalyzeRecognize reads the page with those settings; its PlainText is the
 *    text read last (lines ended by new lines, words parted by spaces).
 *  - MultiProcessingParams keeps the processing mode; one thread reads here in any mode.
 */
#include <stdio.h>
#include <string.h>
#include <tesseract/capi.h>
#include <leptonica/allheaders.h>
#include "standin.h"

#define CELLS 16
#define PATTERN_BYTES (CELLS * CELLS / 8)
#define PATTERN_HEADER "#user patterns"

static struct { int32_t useBuiltInPatterns, trainUserPatterns; wchar_t *userPatternsFile; } profile = { 1, 0, NULL };

/* New recognizer params (params.c) take the pattern settings of the last profile file read. */
void recognizer_take_profile(RecognizerParams *recognizer)
{
    recognizer->useBuiltInPatterns = profile.useBuiltInPatterns;
    recognizer->trainUserPatterns = profile.trainUserPatterns;
    recognizer->userPatternsFile = wstr_dup(profile.userPatternsFile != NULL ? profile.userPatternsFile : L"");
}

/* A profile file: "[Section]" lines and "Name=Value" lines; the recognizer's pattern settings are read. */
HRESULT engine_LoadProfile(Obj *self, const wchar_t *fileName)
{
    (void) self;
    char *path = utf8_from_wstr(fileName != NULL ? fileName : L""), line[1024], section[1024] = "";
    FILE *f = fopen(path, "r");
    free(path);
    if (f == NULL)
        return E_FILENOTFOUND;
    while (fgets(line, sizeof line, f) != NULL) {
        line[strcspn(line, "\r\n")] = 0;
        char *eq = strchr(line, '=');
        if (line[0] == '[')
            strcpy(section, line);
        if (eq == NULL || strcmp(section, "[RecognizerParams]") != 0)
            continue;
        *eq = 0;
        int on = strcmp(eq + 1, "true") == 0 || strcmp(eq + 1, "True") == 0 || strcmp(eq + 1, "1") == 0;
        if (strcmp(line, "UseBuiltInPatterns") == 0)
            profile.useBuiltInPatterns = on;
        else if (strcmp(line, "TrainUserPatterns") == 0)
            profile.trainUserPatterns = on;
        else if (strcmp(line, "UserPatternsFile") == 0) {
            free(profile.userPatternsFile);
            profile.userPatternsFile = wstr_from_utf8(eq + 1);
        }
    }
    fclose(f);
    return S_OK;
}

/* Multiprocessing params: MultiProcessingMode (8/9), MPM_Auto at first. */
typedef struct MultiProcessingParams { Obj o; int32_t mode; } MultiProcessingParams;
static HRESULT multiprocessing_GetMode(MultiProcessingParams *self, int32_t *out) { *out = self->mode; return S_OK; }
static HRESULT multiprocessing_PutMode(MultiProcessingParams *self, int32_t value) { self->mode = value; return S_OK; }
static const SlotDef multiprocessing_slots[] = { SLOT(8, multiprocessing_GetMode), SLOT(9, multiprocessing_PutMode), END_SLOTS };
static Kind MultiProcessingParamsKind = { "MultiProcessingParams", multiprocessing_slots, 0, NULL, NULL };

HRESULT engine_GetMultiProcessingParams(Obj *self, Obj **out)
{
    (void) self;
    static MultiProcessingParams *params;
    if (params == NULL) {
        params = obj_new(&MultiProcessingParamsKind, sizeof(MultiProcessingParams));
        params->mode = 1;
    }
    return out_obj(&params->o, out);
}

/* Pattern files. */
typedef struct Pattern { unsigned char cells[PATTERN_BYTES]; wchar_t ch; } Pattern;
typedef struct Patterns { int count; Pattern *items; } Patterns;

HRESULT engine_CreateEmptyUserPattern(Obj *self, const wchar_t *fileName)
{
    (void) self;
    if (fileName == NULL || *fileName == 0)
        return E_INVALIDARG;
    char *path = utf8_from_wstr(fileName);
    FILE *f = fopen(path, "w");
    free(path);
    if (f == NULL)
        return E_FAIL;
    fprintf(f, "%s\n", PATTERN_HEADER);
    fclose(f);
    return S_OK;
}

static HRESULT patterns_load(const wchar_t *fileName, Patterns *out)
{
    char *path = utf8_from_wstr(fileName), line[1024];
    FILE *f = fopen(path, "r");
    free(path);
    if (f == NULL)
        return E_FILENOTFOUND;
    if (fgets(line, sizeof line, f) == NULL || strncmp(line, PATTERN_HEADER, strlen(PATTERN_HEADER)) != 0) {
        fclose(f);
        return E_FAIL;
    }
    while (fgets(line, sizeof line, f) != NULL) {
        char *space = strchr(line, ' ');
        if (line[0] == '#' || space == NULL)
            continue;
        *space = 0;
        wchar_t *ch = wstr_from_utf8(line);
        Pattern p = { { 0 }, ch[0] };
        free(ch);
        for (int i = 0; i < PATTERN_BYTES; i++) {
            unsigned int byte;
            if (sscanf(space + 1 + 2 * i, "%2x", &byte) != 1)
                break;
            p.cells[i] = (unsigned char) byte;
        }
        out->items = realloc(out->items, (out->count + 1) * sizeof(Pattern));
        out->items[out->count++] = p;
    }
    fclose(f);
    return S_OK;
}

static void patterns_append(const wchar_t *fileName, const Patterns *patterns, int from)
{
    char *path = utf8_from_wstr(fileName);
    FILE *f = fopen(path, "a");
    free(path);
    for (int i = from; f != NULL && i < patterns->count; i++) {
        wchar_t one[2] = { patterns->items[i].ch, 0 };
        char *ch = utf8_from_wstr(one);
        fprintf(f, "%s ", ch);
        free(ch);
        for (int j = 0; j < PATTERN_BYTES; j++)
            fprintf(f, "%02x", patterns->items[i].cells[j]);
        fputc('\n', f);
    }
    if (f != NULL)
        fclose(f);
}

static int pattern_distance(const Pattern *a, const Pattern *b)
{
    int d = 0;
    for (int i = 0; i < PATTERN_BYTES; i++)
        d += __builtin_popcount(a->cells[i] ^ b->cells[i]);
    return d;
}

/* The shape of the box (l, t)-(r, b) in the binarized page. */
static void pattern_shape(PIX *pix, int l, int t, int r, int b, Pattern *p)
{
    int w = r - l, h = b - t;
    memset(p->cells, 0, sizeof p->cells);
    if (w <= 0 || h <= 0)
        return;
    for (int cy = 0; cy < CELLS; cy++)
        for (int cx = 0; cx < CELLS; cx++) {
            int x0 = l + cx * w / CELLS, x1 = l + (cx + 1) * w / CELLS, y0 = t + cy * h / CELLS, y1 = t + (cy + 1) * h / CELLS;
            int dark = 0, all = 0;
            for (int y = y0; y < (y1 > y0 ? y1 : y0 + 1); y++)
                for (int x = x0; x < (x1 > x0 ? x1 : x0 + 1); x++) {
                    l_uint32 v = 0;
                    pixGetPixel(pix, x, y, &v);
                    dark += v != 0;
                    all++;
                }
            if (3 * dark >= all)
                p->cells[(cy * CELLS + cx) / 8] |= (unsigned char) (1 << ((cy * CELLS + cx) % 8));
        }
}

static void text_append(wchar_t **text, size_t *length, wchar_t c)
{
    *text = realloc(*text, (*length + 2) * sizeof(wchar_t));
    (*text)[(*length)++] = c;
    (*text)[*length] = 0;
}

/* Reads the image with Tesseract, training or applying the pattern file of the recognizer params. */
static HRESULT read_with_patterns(const char *imagePath, RecognizerParams *recognizer, wchar_t **out)
{
    Patterns patterns = { 0, NULL };
    const wchar_t *file = recognizer != NULL ? recognizer->userPatternsFile : profile.userPatternsFile;
    int usePatterns = file != NULL && *file != 0;
    int train = usePatterns && (recognizer != NULL ? recognizer->trainUserPatterns : profile.trainUserPatterns);
    int builtIn = recognizer != NULL ? recognizer->useBuiltInPatterns : profile.useBuiltInPatterns;
    HRESULT hr = usePatterns ? patterns_load(file, &patterns) : S_OK;
    if (hr != S_OK)
        return hr;
    PIX *pix = pixRead(imagePath);
    TessBaseAPI *api = TessBaseAPICreate();
    if (pix == NULL || TessBaseAPIInit3(api, NULL, engine_tesseract_language()) != 0)
        hr = E_FAIL;
    if (hr == S_OK) {
        TessBaseAPISetImage2(api, pix);
        hr = TessBaseAPIRecognize(api, NULL) == 0 ? S_OK : E_FAIL;
    }
    PIX *binary = hr == S_OK ? TessBaseAPIGetThresholdedImage(api) : NULL;
    TessResultIterator *it = binary != NULL ? TessBaseAPIGetIterator(api) : NULL;
    int trained = patterns.count;
    size_t length = 0;
    wchar_t *text = wstr_dup(L"");
    if (it != NULL) {
        const TessPageIterator *pi = TessResultIteratorGetPageIteratorConst(it);
        do {
            char *symbol = TessResultIteratorGetUTF8Text(it, RIL_SYMBOL);
            if (symbol == NULL)
                continue;
            if (length > 0 && TessPageIteratorIsAtBeginningOf(pi, RIL_TEXTLINE))
                text_append(&text, &length, L'\n');
            else if (length > 0 && TessPageIteratorIsAtBeginningOf(pi, RIL_WORD))
                text_append(&text, &length, L' ');
            wchar_t *chars = wstr_from_utf8(symbol);
            TessDeleteText(symbol);
            Pattern p = { { 0 }, chars[0] };
            free(chars);
            int l, t, r, b;
            TessPageIteratorBoundingBox(pi, RIL_SYMBOL, &l, &t, &r, &b);
            pattern_shape(binary, l, t, r, b, &p);
            wchar_t c = p.ch;
            if (train) {
                int known = 0;
                for (int i = 0; i < patterns.count && !known; i++)
                    known = patterns.items[i].ch == p.ch && pattern_distance(&patterns.items[i], &p) == 0;
                if (!known) {
                    patterns.items = realloc(patterns.items, (patterns.count + 1) * sizeof(Pattern));
                    patterns.items[patterns.count++] = p;
                }
            } else if (usePatterns) {
                int best = -1, bestDistance = PATTERN_BYTES + 1;
                for (int i = 0; i < patterns.count; i++) {
                    int d = pattern_distance(&patterns.items[i], &p);
                    if (d < bestDistance) {
                        best = i;
                        bestDistance = d;
                    }
                }
                c = best >= 0 ? patterns.items[best].ch : builtIn ? c : L'^';
            }
            text_append(&text, &length, c);
        } while (TessResultIteratorNext(it, RIL_SYMBOL));
        TessResultIteratorDelete(it);
    }
    if (train && patterns.count > trained)
        patterns_append(file, &patterns, trained);
    pixDestroy(&binary);
    TessBaseAPIEnd(api);
    TessBaseAPIDelete(api);
    pixDestroy(&pix);
    free(patterns.items);
    if (hr != S_OK) {
        free(text);
        return hr;
    }
    *out = text;
    return S_OK;
}

/* Plain text (Text, 8): the text a page's last read gave, kept by page and image. */
typedef struct PlainText { Obj o; Obj *page; char *imagePath; wchar_t *text; } PlainText;
static HRESULT plaintext_GetText(PlainText *self, wchar_t **out) { return out_string(self->text, out); }
static const SlotDef plaintext_slots[] = { SLOT(8, plaintext_GetText), END_SLOTS };
static Kind PlainTextKind = { "PlainText", plaintext_slots, 0, NULL, NULL };
static PlainText **plain_texts;
static int plain_text_count;

static PlainText *plain_text_of(Obj *page)
{
    const char *imagePath = *page_image_path(page);
    for (int i = 0; i < plain_text_count; i++)
        if (plain_texts[i]->page == page && strcmp(plain_texts[i]->imagePath, imagePath) == 0)
            return plain_texts[i];
    for (int i = 0; i < plain_text_count; i++)
        if (plain_texts[i]->page == page) {
            /* another page now stands at this address */
            free(plain_texts[i]->imagePath);
            free(plain_texts[i]->text);
            plain_texts[i]->imagePath = strdup(imagePath);
            plain_texts[i]->text = wstr_dup(L"");
            return plain_texts[i];
        }
    PlainText *t = obj_new(&PlainTextKind, sizeof(PlainText));
    t->page = page;
    t->imagePath = strdup(imagePath);
    t->text = wstr_dup(L"");
    plain_texts = realloc(plain_texts, (plain_text_count + 1) * sizeof(PlainText *));
    plain_texts[plain_text_count++] = t;
    return t;
}

HRESULT page_GetPlainText(Obj *self, Obj **out) { return out_obj(&plain_text_of(self)->o, out); }

HRESULT page_GetSourceImagePath(Obj *self, wchar_t **out)
{
    wchar_t *path = wstr_from_utf8(*page_image_path(self));
    HRESULT hr = out_string(path, out);
    free(path);
    return hr;
}

HRESULT page_PreprocessAnalyzeRecognize(Obj *self, Obj *pageProcessingParams)
{
    RecognizerParams *recognizer = pageProcessingParams != NULL ? ((PageProcessingParams *) pageProcessingParams)->recognizer : NULL;
    wchar_t *text = NULL;
    HRESULT hr = read_with_patterns(*page_image_path(self), recognizer, &text);
    if (hr != S_OK)
        return hr;
    PlainText *t = plain_text_of(self);
    free(t->text);
    t->text = text;
    return S_OK;
}
