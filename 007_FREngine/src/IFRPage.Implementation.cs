/*
 * Wraps a native page object whose first pointer-sized word points to its virtual table, and
 * exposes its operations as abstract managed methods and properties that a concrete subclass
 * implements. When the wrapper allocates the native memory itself, SetupVTables saves the object's
 * table pointer and builds one static 49-slot replacement table shared by all instances. It then
 * points the object at that table, so native callers reach static managed hook methods through
 * function pointers made from delegates. Wrappers around existing native objects come from
 * __CreateInstance. NativeToManagedMap ties a native address to its wrapper, and equality and
 * hashing compare that address rather than the managed reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public abstract unsafe partial class IFRPage : IDisposable
    {
        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the object's table pointer as it was before any replacement. Once it is non-null,
        /// SetupVTables returns at once, so the managed table is installed at most once per
        /// instance and is never recorded as the original.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only for wrappers built by the parameterless and copy constructors, which allocate
        /// the native block with Marshal.AllocHGlobal themselves. The pointer-taking constructor
        /// leaves it false because that memory belongs to someone else.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Each hook's delegate is kept in a static field for the life of the process.
        /// Marshal.GetFunctionPointerForDelegate does not keep the delegate alive, so without this
        /// field the collector could reclaim it while the replacement table still holds its thunk.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Every hook takes the native object's address first, then the raw native arguments, and
        /// returns an int status. Its signature must match its delegate type exactly, because
        /// native code calls it through a table slot with no managed checks.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetImageDocumentDelegateInstance;

        private static int _GetImageDocumentDelegateHook(IntPtr __instance, IntPtr ImageDocument)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetLayoutDelegateInstance;

        private static int _GetLayoutDelegateHook(IntPtr __instance, IntPtr Layout)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _PutLayoutDelegateInstance;

        private static int _PutLayoutDelegateHook(IntPtr __instance, IntPtr Layout)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetPageStructureOutOfDateDelegateInstance;

        /// <summary>
        /// Outputs that the public methods return by value arrive here as ref or pointer
        /// parameters, so the native caller supplies the storage the result is written to.
        /// </summary>
        private static int _GetPageStructureOutOfDateDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetDocumentDelegateInstance;

        private static int _GetDocumentDelegateHook(IntPtr __instance, IntPtr Document)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetPlainTextDelegateInstance;

        private static int _GetPlainTextDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetSourceImagePathDelegateInstance;

        private static int _GetSourceImagePathDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _PreprocessAnalyzeRecognizeDelegateInstance;

        private static int _PreprocessAnalyzeRecognizeDelegateHook(IntPtr __instance, IntPtr PageProcessingParams)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr _PreprocessDelegateInstance;

        private static int _PreprocessDelegateHook(IntPtr __instance, IntPtr PreprocessingParams, IntPtr ExtractionParams, IntPtr RecognizerParams)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr _DetectOrientationDelegateInstance;

        private static int _DetectOrientationDelegateHook(IntPtr __instance, IntPtr ExtractionParams, IntPtr RecognizerParams, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_int_int_intPtr _DetectResolutionDelegateInstance;

        /// <summary>
        /// MinResolution and MaxResolution arrive by value, while NewResolution is a raw pointer to
        /// an int owned by the native caller.
        /// </summary>
        private static int _DetectResolutionDelegateHook(IntPtr __instance, IntPtr ExtractionParams, int MinResolution, int MaxResolution, int* NewResolution)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_FREngine_PageSplitDirectionEnumPtr_intPtr_intPtr _FindPageSplitPositionDelegateInstance;

        /// <summary>
        /// The split direction and both positions arrive as raw pointers into caller-owned storage,
        /// matching the three ref parameters of FindPageSplitPosition.
        /// </summary>
        private static int _FindPageSplitPositionDelegateHook(IntPtr __instance, IntPtr ExtractionParams, IntPtr TextOrientation, PageSplitDirectionEnum* SplitDirection, int* StartSplitPosition, int* EndSplitPosition)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr _AnalyzeDelegateInstance;

        private static int _AnalyzeDelegateHook(IntPtr __instance, IntPtr AnalysisParams, IntPtr ExtractionParams, IntPtr RecognizerParams)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr _ExtractBarcodesDelegateInstance;

        private static int _ExtractBarcodesDelegateHook(IntPtr __instance, IntPtr BarcodeParams, IntPtr ExtractionParams)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr _AnalyzeRegionDelegateInstance;

        private static int _AnalyzeRegionDelegateHook(IntPtr __instance, IntPtr Region, IntPtr AnalysisParams, IntPtr ExtractionParams, IntPtr RecognizerParams)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr_IntPtr_IntPtr _AnalyzeTableDelegateInstance;

        private static int _AnalyzeTableDelegateHook(IntPtr __instance, int BlockIndex, IntPtr AnalysisParams, IntPtr ExtractionParams, IntPtr RecognizerParams)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr _RecognizeDelegateInstance;

        private static int _RecognizeDelegateHook(IntPtr __instance, IntPtr SynthesisParamsForPage, IntPtr ExtractionParams)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr _RecognizeBlocksDelegateInstance;

        private static int _RecognizeBlocksDelegateHook(IntPtr __instance, IntPtr BlockIndices, IntPtr SynthesisParamsForPage, IntPtr ExtractionParams)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _SynthesizeDelegateInstance;

        private static int _SynthesizeDelegateHook(IntPtr __instance, IntPtr SynthesisParamsForDocument)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool_boolPtr _FlushDelegateInstance;

        private static int _FlushDelegateHook(IntPtr __instance, bool IsSaveRequired, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetUndoSupportDelegateInstance;

        private static int _GetUndoSupportDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutUndoSupportDelegateInstance;

        private static int _PutUndoSupportDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr _UndoDelegateInstance;

        private static int _UndoDelegateHook(IntPtr __instance)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr _RedoDelegateInstance;

        private static int _RedoDelegateHook(IntPtr __instance)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetCanUndoDelegateInstance;

        private static int _GetCanUndoDelegateHook(IntPtr __instance, ref bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetCanRedoDelegateInstance;

        private static int _GetCanRedoDelegateHook(IntPtr __instance, ref bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr _UpdateDelegateInstance;

        private static int _UpdateDelegateHook(IntPtr __instance)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr _SynthesizeBusinessCardDelegateInstance;

        private static int _SynthesizeBusinessCardDelegateHook(IntPtr __instance, IntPtr Region, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetBusinessCardsDelegateInstance;

        private static int _GetBusinessCardsDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetBasicLanguageDelegateInstance;

        private static int _GetBasicLanguageDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetDetectedLanguagesDelegateInstance;

        private static int _GetDetectedLanguagesDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _LearnCheckmarksDelegateInstance;

        private static int _LearnCheckmarksDelegateHook(IntPtr __instance, IntPtr ExtractionParams)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_boolPtr _IsEmptyDelegateInstance;

        /// <summary>
        /// Takes three parameter objects plus a by-ref result slot; the public IsEmpty makes all
        /// three optional.
        /// </summary>
        private static int _IsEmptyDelegateHook(IntPtr __instance, IntPtr ExtractionParams, IntPtr RecognizerParams, IntPtr EmptyPageDetectionParams, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_charPtr_int _AddWordToCacheDictionaryDelegateInstance;

        private static int _AddWordToCacheDictionaryDelegateHook(IntPtr __instance, IntPtr @params, string Word, int Weight)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr _AddWordsToCacheDictionaryDelegateInstance;

        private static int _AddWordsToCacheDictionaryDelegateHook(IntPtr __instance, IntPtr @params, IntPtr Words, IntPtr Weights)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _CleanCacheDictionaryDelegateInstance;

        private static int _CleanCacheDictionaryDelegateHook(IntPtr __instance, IntPtr @params)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr _ExtractMrzDelegateInstance;

        private static int _ExtractMrzDelegateHook(IntPtr __instance, IntPtr MrzProcessingParams, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr _SynthesizeBusinessCardExDelegateInstance;

        private static int _SynthesizeBusinessCardExDelegateHook(IntPtr __instance, IntPtr Region, IntPtr Params, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetSourceFilePageIndexDelegateInstance;

        private static int _GetSourceFilePageIndexDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetSourceHasDigitalSignatureDelegateInstance;

        private static int _GetSourceHasDigitalSignatureDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Export is the only abstract method here without a matching hook or thunk, and it reports
        /// back with an int return value.
        /// </summary>
        public abstract int Export(string FileName, FileExportFormatEnum ExportFormat, object ExportParams);

        public abstract IEngine GetApplication();

        public abstract ImageDocument GetImageDocument();

        public abstract ILayout GetLayout();

        public abstract void PutLayout(ILayout Layout);

        public abstract bool GetPageStructureOutOfDate();

        public abstract FRDocument GetDocument();

        public abstract IPlainText GetPlainText();

        public abstract string GetSourceImagePath();

        /// <summary>
        /// Every parameter object on these processing calls is optional and defaults to null, so
        /// callers can run a step with no settings. How null is handled is left to the implementing
        /// subclass.
        /// </summary>
        public abstract void PreprocessAnalyzeRecognize(PageProcessingParams PageProcessingParams = null);

        public abstract void Preprocess(PagePreprocessingParams PreprocessingParams = null, ObjectsExtractionParams ExtractionParams = null, RecognizerParams RecognizerParams = null);

        public abstract ITextOrientation DetectOrientation(ObjectsExtractionParams ExtractionParams = null, RecognizerParams RecognizerParams = null);

        /// <summary>
        /// Unlike its neighbours, DetectResolution has no defaults. The detected value comes back
        /// as the return value, whereas the hook receives an int pointer for it.
        /// </summary>
        public abstract int DetectResolution(ObjectsExtractionParams ExtractionParams, int MinResolution, int MaxResolution);

        /// <summary>
        /// The direction and both positions are ref parameters, so callers must initialise the
        /// variables before the call and read the results back from the same variables.
        /// </summary>
        public abstract void FindPageSplitPosition(ObjectsExtractionParams ExtractionParams, ITextOrientation TextOrientation, ref PageSplitDirectionEnum SplitDirection, ref int StartSplitPosition, ref int EndSplitPosition);

        public abstract void Analyze(PageAnalysisParams AnalysisParams = null, ObjectsExtractionParams ExtractionParams = null, RecognizerParams RecognizerParams = null);

        public abstract void ExtractBarcodes(BarcodeParams BarcodeParams = null, ObjectsExtractionParams ExtractionParams = null);

        public abstract void AnalyzeRegion(IRegion Region, PageAnalysisParams AnalysisParams = null, ObjectsExtractionParams ExtractionParams = null, RecognizerParams RecognizerParams = null);

        public abstract void AnalyzeTable(int BlockIndex, PageAnalysisParams AnalysisParams = null, ObjectsExtractionParams ExtractionParams = null, RecognizerParams RecognizerParams = null);

        public abstract void Recognize(SynthesisParamsForPage SynthesisParamsForPage = null, ObjectsExtractionParams ExtractionParams = null);

        /// <summary>
        /// BlockIndices is required and comes first; the synthesis and extraction parameter objects
        /// stay optional as in Recognize.
        /// </summary>
        public abstract void RecognizeBlocks(IIntsCollection BlockIndices, SynthesisParamsForPage SynthesisParamsForPage = null, ObjectsExtractionParams ExtractionParams = null);

        public abstract void Synthesize(SynthesisParamsForDocument SynthesisParamsForDocument = null);

        /// <summary>
        /// IsSaveRequired goes in by value, and the bool outcome is returned directly instead of
        /// through the ref slot the hook uses.
        /// </summary>
        public abstract bool Flush(bool IsSaveRequired);

        public abstract bool GetUndoSupport();

        public abstract void PutUndoSupport(bool Value);

        /// <summary>
        /// Undo and Redo take no arguments and return nothing; CanUndo and CanRedo expose whether
        /// each step is currently available.
        /// </summary>
        public abstract void Undo();

        public abstract void Redo();

        public abstract bool GetCanUndo();

        public abstract bool GetCanRedo();

        public abstract IBusinessCard SynthesizeBusinessCard(IRegion Region);

        public abstract IBusinessCards GetBusinessCards();

        public abstract string GetBasicLanguage();

        public abstract IDetectedLanguages GetDetectedLanguages();

        public abstract void LearnCheckmarks(ObjectsExtractionParams ExtractionParams = null);

        public abstract bool IsEmpty(ObjectsExtractionParams ExtractionParams = null, RecognizerParams RecognizerParams = null, EmptyPageDetectionParams EmptyPageDetectionParams = null);

        /// <summary>
        /// Weight defaults to 100 when omitted. AddWordsToCacheDictionary takes a words collection
        /// and an optional weights collection, and CleanCacheDictionary takes only the parameters
        /// object.
        /// </summary>
        public abstract void AddWordToCacheDictionary(RecognizerParams @params, string Word, int Weight = 100);

        public abstract void AddWordsToCacheDictionary(RecognizerParams @params, IStringsCollection Words, IIntsCollection Weights = null);

        public abstract void CleanCacheDictionary(RecognizerParams @params);

        public abstract IMrzData ExtractMrz(MrzProcessingParams MrzProcessingParams = null);

        /// <summary>
        /// Unlike SynthesizeBusinessCard, both the region and the parameters object are required
        /// here.
        /// </summary>
        public abstract IBusinessCard SynthesizeBusinessCardEx(IRegion Region, BusinessCardSynthesisParams Params);

        public abstract int GetSourceFilePageIndex();

        public abstract bool GetSourceHasDigitalSignature();

        public abstract void Update();

        /// <summary>
        /// Native address of the wrapped object. It is zero when the pointer-taking constructor
        /// received null. Equality, hashing and SetupVTables all read it, and only derived types
        /// can set it.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Process-wide map from native address to wrapper. ConcurrentDictionary allows
        /// registration from several threads. In this file only the two allocating constructors add
        /// entries, and each overwrites any earlier wrapper registered at the same address.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IFRPage> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IFRPage>();

        /// <summary>
        /// Builds an IFRPageInternal around an existing native address without allocating memory
        /// here, passing skipVTables through unchanged.
        /// </summary>
        internal static IFRPage __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new IFRPageInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Same as the overload above, but takes the native struct by value instead of an address.
        /// </summary>
        internal static IFRPage __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IFRPageInternal(native, skipVTables);
        }

        /// <summary>
        /// Shared by every instance. It is filled on the first full setup, so every page that gets
        /// the managed table points at the same unmanaged block.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Function pointers for the 41 hooks, indexed in the order the hooks are declared. They
        /// are built once and reused by every later setup.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Order matters here. The original table pointer is saved first. The thunks must exist
        /// before the replacement table is built, because the table copies them. Only after that is
        /// the object's first word switched to the managed table. With destructorOnly true, only
        /// the original pointer is saved and the object keeps its native table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // A second run would otherwise overwrite the saved pointer with the managed table, and
            // the native table would be lost.
            if (__OriginalVTables != null)
                return;

            // Reads the first pointer-sized word of the native object, which is its table pointer,
            // before the last step of this method overwrites it.
            __OriginalVTables = new void*[] {*((void**) (__Instance + 0))};

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // One entry per hook, indices 0 to 40, in the same order as the hook declarations
                // above.
                _Thunks = new void*[41];

                // Subscribing to a null delegate field creates a delegate bound to the hook, and
                // the static field then keeps it reachable while its function pointer sits in
                // _Thunks.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();

                _GetImageDocumentDelegateInstance += _GetImageDocumentDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetImageDocumentDelegateInstance).ToPointer();

                _GetLayoutDelegateInstance += _GetLayoutDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetLayoutDelegateInstance).ToPointer();

                _PutLayoutDelegateInstance += _PutLayoutDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_PutLayoutDelegateInstance).ToPointer();

                _GetPageStructureOutOfDateDelegateInstance += _GetPageStructureOutOfDateDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetPageStructureOutOfDateDelegateInstance).ToPointer();

                _GetDocumentDelegateInstance += _GetDocumentDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetDocumentDelegateInstance).ToPointer();

                _GetPlainTextDelegateInstance += _GetPlainTextDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetPlainTextDelegateInstance).ToPointer();

                _GetSourceImagePathDelegateInstance += _GetSourceImagePathDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetSourceImagePathDelegateInstance).ToPointer();

                _PreprocessAnalyzeRecognizeDelegateInstance += _PreprocessAnalyzeRecognizeDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PreprocessAnalyzeRecognizeDelegateInstance).ToPointer();

                _PreprocessDelegateInstance += _PreprocessDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_PreprocessDelegateInstance).ToPointer();

                _DetectOrientationDelegateInstance += _DetectOrientationDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_DetectOrientationDelegateInstance).ToPointer();

                _DetectResolutionDelegateInstance += _DetectResolutionDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_DetectResolutionDelegateInstance).ToPointer();

                _FindPageSplitPositionDelegateInstance += _FindPageSplitPositionDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_FindPageSplitPositionDelegateInstance).ToPointer();

                _AnalyzeDelegateInstance += _AnalyzeDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_AnalyzeDelegateInstance).ToPointer();

                _ExtractBarcodesDelegateInstance += _ExtractBarcodesDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_ExtractBarcodesDelegateInstance).ToPointer();

                _AnalyzeRegionDelegateInstance += _AnalyzeRegionDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_AnalyzeRegionDelegateInstance).ToPointer();

                _AnalyzeTableDelegateInstance += _AnalyzeTableDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_AnalyzeTableDelegateInstance).ToPointer();

                _RecognizeDelegateInstance += _RecognizeDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_RecognizeDelegateInstance).ToPointer();

                _RecognizeBlocksDelegateInstance += _RecognizeBlocksDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_RecognizeBlocksDelegateInstance).ToPointer();

                _SynthesizeDelegateInstance += _SynthesizeDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_SynthesizeDelegateInstance).ToPointer();

                _FlushDelegateInstance += _FlushDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_FlushDelegateInstance).ToPointer();

                _GetUndoSupportDelegateInstance += _GetUndoSupportDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_GetUndoSupportDelegateInstance).ToPointer();

                _PutUndoSupportDelegateInstance += _PutUndoSupportDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_PutUndoSupportDelegateInstance).ToPointer();

                _UndoDelegateInstance += _UndoDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_UndoDelegateInstance).ToPointer();

                _RedoDelegateInstance += _RedoDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_RedoDelegateInstance).ToPointer();

                _GetCanUndoDelegateInstance += _GetCanUndoDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_GetCanUndoDelegateInstance).ToPointer();

                _GetCanRedoDelegateInstance += _GetCanRedoDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(_GetCanRedoDelegateInstance).ToPointer();

                _UpdateDelegateInstance += _UpdateDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(_UpdateDelegateInstance).ToPointer();

                _SynthesizeBusinessCardDelegateInstance += _SynthesizeBusinessCardDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate(_SynthesizeBusinessCardDelegateInstance).ToPointer();

                _GetBusinessCardsDelegateInstance += _GetBusinessCardsDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate(_GetBusinessCardsDelegateInstance).ToPointer();

                _GetBasicLanguageDelegateInstance += _GetBasicLanguageDelegateHook;
                _Thunks[30] = Marshal.GetFunctionPointerForDelegate(_GetBasicLanguageDelegateInstance).ToPointer();

                _GetDetectedLanguagesDelegateInstance += _GetDetectedLanguagesDelegateHook;
                _Thunks[31] = Marshal.GetFunctionPointerForDelegate(_GetDetectedLanguagesDelegateInstance).ToPointer();

                _LearnCheckmarksDelegateInstance += _LearnCheckmarksDelegateHook;
                _Thunks[32] = Marshal.GetFunctionPointerForDelegate(_LearnCheckmarksDelegateInstance).ToPointer();

                _IsEmptyDelegateInstance += _IsEmptyDelegateHook;
                _Thunks[33] = Marshal.GetFunctionPointerForDelegate(_IsEmptyDelegateInstance).ToPointer();

                _AddWordToCacheDictionaryDelegateInstance += _AddWordToCacheDictionaryDelegateHook;
                _Thunks[34] = Marshal.GetFunctionPointerForDelegate(_AddWordToCacheDictionaryDelegateInstance).ToPointer();

                _AddWordsToCacheDictionaryDelegateInstance += _AddWordsToCacheDictionaryDelegateHook;
                _Thunks[35] = Marshal.GetFunctionPointerForDelegate(_AddWordsToCacheDictionaryDelegateInstance).ToPointer();

                _CleanCacheDictionaryDelegateInstance += _CleanCacheDictionaryDelegateHook;
                _Thunks[36] = Marshal.GetFunctionPointerForDelegate(_CleanCacheDictionaryDelegateInstance).ToPointer();

                _ExtractMrzDelegateInstance += _ExtractMrzDelegateHook;
                _Thunks[37] = Marshal.GetFunctionPointerForDelegate(_ExtractMrzDelegateInstance).ToPointer();

                _SynthesizeBusinessCardExDelegateInstance += _SynthesizeBusinessCardExDelegateHook;
                _Thunks[38] = Marshal.GetFunctionPointerForDelegate(_SynthesizeBusinessCardExDelegateInstance).ToPointer();

                _GetSourceFilePageIndexDelegateInstance += _GetSourceFilePageIndexDelegateHook;
                _Thunks[39] = Marshal.GetFunctionPointerForDelegate(_GetSourceFilePageIndexDelegateInstance).ToPointer();

                _GetSourceHasDigitalSignatureDelegateInstance += _GetSourceHasDigitalSignatureDelegateHook;
                _Thunks[40] = Marshal.GetFunctionPointerForDelegate(_GetSourceHasDigitalSignatureDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];

                // 392 bytes is 49 slots of 8 bytes, the same pointer size __Internal assumes.
                // Slots 0 to 6 and slot 27 copy the native table's entries, so those calls still
                // reach native code. Slots 7 to 26 get thunks 0 to 19, and slots 28 to 48 get
                // thunks 20 to 40; for example, slot 35 gets thunk 27, the Update hook.
                void* vtable = Marshal.AllocHGlobal(392).ToPointer();
                __ManagedVTables[0] = vtable;
                // The native entries are copied from whichever instance runs this block first.
                // Later instances reuse the finished table without reading their own.
                void** originalVTable = *(void***) __Instance;
                *((void**) vtable + 0) = originalVTable[0];
                *((void**) vtable + 1) = originalVTable[1];
                *((void**) vtable + 2) = originalVTable[2];
                *((void**) vtable + 3) = originalVTable[3];
                *((void**) vtable + 4) = originalVTable[4];
                *((void**) vtable + 5) = originalVTable[5];
                *((void**) vtable + 6) = originalVTable[6];
                *((void**) vtable + 7) = _Thunks[0];
                *((void**) vtable + 8) = _Thunks[1];
                *((void**) vtable + 9) = _Thunks[2];
                *((void**) vtable + 10) = _Thunks[3];
                *((void**) vtable + 11) = _Thunks[4];
                *((void**) vtable + 12) = _Thunks[5];
                *((void**) vtable + 13) = _Thunks[6];
                *((void**) vtable + 14) = _Thunks[7];
                *((void**) vtable + 15) = _Thunks[8];
                *((void**) vtable + 16) = _Thunks[9];
                *((void**) vtable + 17) = _Thunks[10];
                *((void**) vtable + 18) = _Thunks[11];
                *((void**) vtable + 19) = _Thunks[12];
                *((void**) vtable + 20) = _Thunks[13];
                *((void**) vtable + 21) = _Thunks[14];
                *((void**) vtable + 22) = _Thunks[15];
                *((void**) vtable + 23) = _Thunks[16];
                *((void**) vtable + 24) = _Thunks[17];
                *((void**) vtable + 25) = _Thunks[18];
                *((void**) vtable + 26) = _Thunks[19];
                *((void**) vtable + 27) = originalVTable[27];
                *((void**) vtable + 28) = _Thunks[20];
                *((void**) vtable + 29) = _Thunks[21];
                *((void**) vtable + 30) = _Thunks[22];
                *((void**) vtable + 31) = _Thunks[23];
                *((void**) vtable + 32) = _Thunks[24];
                *((void**) vtable + 33) = _Thunks[25];
                *((void**) vtable + 34) = _Thunks[26];
                *((void**) vtable + 35) = _Thunks[27];
                *((void**) vtable + 36) = _Thunks[28];
                *((void**) vtable + 37) = _Thunks[29];
                *((void**) vtable + 38) = _Thunks[30];
                *((void**) vtable + 39) = _Thunks[31];
                *((void**) vtable + 40) = _Thunks[32];
                *((void**) vtable + 41) = _Thunks[33];
                *((void**) vtable + 42) = _Thunks[34];
                *((void**) vtable + 43) = _Thunks[35];
                *((void**) vtable + 44) = _Thunks[36];
                *((void**) vtable + 45) = _Thunks[37];
                *((void**) vtable + 46) = _Thunks[38];
                *((void**) vtable + 47) = _Thunks[39];
                *((void**) vtable + 48) = _Thunks[40];
            }

            *((void**) (__Instance + 0)) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two wrappers are equal when both are null, or when both are non-null and wrap the same
        /// native address, even if they are distinct managed objects. For example, two
        /// IFRPageInternal wrappers made for one address compare equal.
        /// </summary>
        public static bool operator==(IFRPage obj1, IFRPage obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            // Exactly one side is null here, so the comparison is false without dereferencing
            // either side.
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IFRPage obj1, IFRPage obj2)
        {
            // Defined as the negation of operator== so the two can never disagree.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null and for any object that is not an IFRPage. Otherwise it defers to
        /// the address comparison in operator==.
        /// </summary>
        public override bool Equals(object obj)
        {
            IFRPage other = obj as IFRPage;
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            return ReferenceEquals(other, null) ? false : other == this;
        }

        /// <summary>
        /// Hashes the native address, so wrappers that operator== treats as equal also share a hash
        /// code and behave as one key in hashed collections.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        /// <summary>
        /// Wraps memory owned elsewhere: __ownsNativeInstance stays false and the wrapper is not
        /// added to NativeToManagedMap. A null pointer returns early, leaving __Instance zero and
        /// no table recorded. Because __OriginalVTables is set here, any later SetupVTables call on
        /// this instance returns without installing anything.
        /// </summary>
        private protected IFRPage(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Allocates a block the size of __Internal, marks it as owned and registers it under its
        /// address before installing the table. destructorOnly is true only when the runtime type's
        /// full name is exactly FREngine.IFRPage; any other derived type gets the full managed
        /// table.
        /// </summary>
        private protected IFRPage()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IFRPage");
        }

        /// <summary>
        /// Performs the same allocation, ownership flag and registration as the parameterless
        /// constructor after _0 is checked. A null _0 therefore throws ArgumentNullException before
        /// those steps run.
        /// </summary>
        private protected IFRPage(IFRPage _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IFRPage.__Internal*) __Instance) = *((IFRPage.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IFRPage");
        }

        /// <summary>
        /// Forwards to the Dispose(bool) overload with true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Mirrors the native object's layout: 8 bytes holding only the table pointer at offset 0,
        /// which is the word SetupVTables reads and replaces.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Imported from the FREngine native library with the Cdecl convention. It takes the
            /// address of the storage to construct and returns an IntPtr.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                            EntryPoint="??0IFRPage@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Like ctor, but additionally takes the address of the source object _0.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                            EntryPoint="??0IFRPage@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// The properties are thin forwards: every read or write calls the abstract method again
        /// with no caching, so each access goes through the implementing subclass.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public ImageDocument ImageDocument
        {
            get
            {
                return GetImageDocument();
            }
        }

        /// <summary>
        /// The setter passes the value to PutLayout as given, including null.
        /// </summary>
        public ILayout Layout
        {
            get
            {
                return GetLayout();
            }

            set
            {
                PutLayout(value);
            }
        }

        /// <summary>
        /// Read-only, and recomputed through GetPageStructureOutOfDate on every access.
        /// </summary>
        public bool PageStructureOutOfDate
        {
            get
            {
                return GetPageStructureOutOfDate();
            }
        }

        public FRDocument Document
        {
            get
            {
                return GetDocument();
            }
        }

        public IPlainText PlainText
        {
            get
            {
                return GetPlainText();
            }
        }

        /// <summary>
        /// Read-only; each access calls GetSourceImagePath again.
        /// </summary>
        public string SourceImagePath
        {
            get
            {
                return GetSourceImagePath();
            }
        }

        /// <summary>
        /// Reads go through GetUndoSupport and writes through PutUndoSupport.
        /// </summary>
        public bool UndoSupport
        {
            get
            {
                return GetUndoSupport();
            }

            set
            {
                PutUndoSupport(value);
            }
        }

        /// <summary>
        /// CanUndo and CanRedo are read-only and are queried anew on each access.
        /// </summary>
        public bool CanUndo
        {
            get
            {
                return GetCanUndo();
            }
        }

        public bool CanRedo
        {
            get
            {
                return GetCanRedo();
            }
        }

        public IBusinessCards BusinessCards
        {
            get
            {
                return GetBusinessCards();
            }
        }

        public string BasicLanguage
        {
            get
            {
                return GetBasicLanguage();
            }
        }

        public IDetectedLanguages DetectedLanguages
        {
            get
            {
                return GetDetectedLanguages();
            }
        }

        /// <summary>
        /// Read-only; the value comes straight from GetSourceFilePageIndex.
        /// </summary>
        public int SourceFilePageIndex
        {
            get
            {
                return GetSourceFilePageIndex();
            }
        }

        /// <summary>
        /// Read-only, forwarding to GetSourceHasDigitalSignature on every access.
        /// </summary>
        public bool SourceHasDigitalSignature
        {
            get
            {
                return GetSourceHasDigitalSignature();
            }
        }
    }
}
