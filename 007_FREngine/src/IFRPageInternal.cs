/*
 * Calls a native page object through its COM function table. Each override reads a fixed slot from
 * the table captured at construction and turns that function pointer into a delegate. It passes
 * the native this pointer plus the arguments, and turns a failing HRESULT into an exception with
 * Marshal.ThrowExceptionForHR. Managed parameter objects go in as their __Instance pointers, with
 * null becoming a zero pointer, and returned interfaces come back through a pointer-sized out slot
 * that is wrapped with __CreateInstance or left null. Construction captures the table, then asks
 * slot 0 for a connection point container and builds the event provider on it, which the four
 * events then forward to. Dispose tears down the event provider and container before calling
 * Release through slot 2 and the base dispose.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
namespace FREngine
{
    /// <summary>
    /// Concrete FRPage whose members all dispatch through __OriginalVTables[0]. The slot number in
    /// each method, not its position in this class, ties it to a native function, so the numbers
    /// must match the native table layout exactly. For example Export uses 27, Flush 28 and Update
    /// 35, even though they appear in a different order here. Slots 0 to 2 serve QueryInterface,
    /// AddRef and Release, and the page methods used here start at slot 7.
    /// </summary>
    internal unsafe class IFRPageInternal : FREngine.FRPage, IDisposable
    {
        /// <summary>
        /// Source of the four page events. It is built in the constructor on
        /// _connectionPointContainer and is the first thing disposed in Dispose(bool), because it
        /// depends on that container.
        /// </summary>
        private DIFRPageEvents_EventProvider _eventProvider;
        /// <summary>
        /// Wrapper around the pointer that slot 0 returned for the interface identifier in
        /// InitConnectionPointContainer. It is null if the native side wrote a zero pointer, and it
        /// is disposed only after the event provider built on it.
        /// </summary>
        private ConnectionPointContainerWrapper _connectionPointContainer;

        /// <summary>
        /// Copies a by-value native struct into a fresh unmanaged block of exactly
        /// sizeof(__Internal) bytes and returns its address. The wrapper can then point at memory
        /// that outlives the caller's copy of the struct. The block comes from
        /// Marshal.AllocHGlobal, so whatever frees it must use Marshal.FreeHGlobal.
        /// </summary>
        private static unsafe void* __CopyValue(FREngine.IFRPage.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(FREngine.IFRPage.__Internal));
            *(FREngine.IFRPage.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Struct-based constructor. The copy is made and the pointer constructor runs completely
        /// before this body, so InitConnectionPointContainer has already called into the copied
        /// object before ownership is set below.
        /// </summary>
        internal IFRPageInternal(FREngine.IFRPage.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Marks the copied block as owned by this wrapper; the pointer constructor alone
            // leaves ownership at the base's default.
            __ownsNativeInstance = true;
            // Records this wrapper in the shared NativeToManagedMap under its native address
            // __Instance.
            FREngine.IFRPage.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Pointer-based constructor. The base gets a null pointer and the real pointer is stored
        /// here instead. The order below matters because InitConnectionPointContainer reads both
        /// __Instance and __OriginalVTables.
        /// </summary>
        internal IFRPageInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            // With a zero adjustment, every __Instance + __PointerAdjustment below equals
            // __Instance, the same pointer that AddRef and Release pass without adding it.
            __PointerAdjustment = 0;
            __Instance = new System.IntPtr(native);
            // Reads the first pointer-sized word of the native object, which in the COM layout is
            // the address of its function table. It becomes the only table this class uses. It is
            // captured once here and never reread, so every later slot lookup uses this snapshot.
            __OriginalVTables = new void*[] {((System.IntPtr*) __Instance)[0].ToPointer()};

            // Must come before the event provider line, since the provider is handed the container
            // this call assigns; if the call throws, construction stops here.
            InitConnectionPointContainer();
            _eventProvider = new DIFRPageEvents_EventProvider(_connectionPointContainer);
        }

        /// <summary>
        /// Passes FileName and ExportFormat straight through to slot 27. ExportParams is typed as
        /// object, so its native pointer is read by reflection: any object with an instance
        /// property named __Instance, public or non-public, is accepted, and null becomes a zero
        /// pointer.
        /// </summary>
        public override int Export(string FileName, FREngine.FileExportFormatEnum ExportFormat, object ExportParams)
        {
            var __slot = 27;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            // If no such property exists, GetProperty yields null and the GetValue call throws
            // NullReferenceException. If the property's value is not an IntPtr, the unboxing cast
            // throws InvalidCastException.
            var __exportParams = ExportParams == null ? IntPtr.Zero : (IntPtr) ExportParams.GetType().GetProperty("__Instance", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(ExportParams, null);
            var __ret = ((Delegates.Func_int_IntPtr_charPtr_FREngine_FileExportFormatEnum_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_charPtr_FREngine_FileExportFormatEnum_IntPtr)))(__Instance + __PointerAdjustment, FileName, ExportFormat, __exportParams);
            // ThrowExceptionForHR throws only for failure codes, which are negative. Any
            // non-negative success code therefore reaches the caller: 0 returns 0, and a success
            // code of 1 returns 1.
            Marshal.ThrowExceptionForHR(__ret);
            return __ret;
        }

        /// <summary>
        /// Slot 7 writes the engine pointer into an out slot. On success it is wrapped with
        /// IEngine.__CreateInstance(…, false), or returned as null when the native side wrote zero.
        /// </summary>
        public override FREngine.IEngine GetApplication()
        {
            FREngine.IEngine __result0 = default(FREngine.IEngine);
            var __slot = 7;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            // __result0 is still null here, so the out slot always starts at IntPtr.Zero and the
            // native call overwrites it through the address passed below.
            IntPtr __result0Instance = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            // &__result0Instance is the address of a stack local, so the native function must
            // write it during the call and must not keep the address afterwards.
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__result0Instance));
            Marshal.ThrowExceptionForHR(__ret);
            // A failing HRESULT has already thrown, so this runs only after success. A zero
            // pointer on success still gives null rather than an exception, and callers must
            // handle that.
            __result0 = __result0Instance == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__result0Instance, false);
            return __result0;
        }

        /// <summary>
        /// Slot 8; same out-slot pattern as GetApplication. The wrapper is created through
        /// IImageDocument.__CreateInstance, and the explicit cast then requires it to be an
        /// ImageDocument.
        /// </summary>
        public override FREngine.ImageDocument GetImageDocument()
        {
            FREngine.ImageDocument __result0 = default(FREngine.ImageDocument);
            var __slot = 8;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            IntPtr __result0Instance = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__result0Instance));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result0Instance == IntPtr.Zero ? null : (FREngine.ImageDocument) FREngine.IImageDocument.__CreateInstance(__result0Instance, false);
            return __result0;
        }

        /// <summary>
        /// Slot 9 reads the layout that PutLayout (slot 10) replaces; each call returns a newly
        /// created wrapper around the pointer the native side hands back.
        /// </summary>
        public override FREngine.ILayout GetLayout()
        {
            FREngine.ILayout __result0 = default(FREngine.ILayout);
            var __slot = 9;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            IntPtr __result0Instance = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__result0Instance));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result0Instance == IntPtr.Zero ? null : FREngine.ILayout.__CreateInstance(__result0Instance, false);
            return __result0;
        }

        /// <summary>
        /// Hands the layout's native pointer to slot 10 and returns nothing. A null Layout is sent
        /// as a zero pointer, and if the native side rejects it, the failure code is thrown.
        /// </summary>
        public override void PutLayout(FREngine.ILayout Layout)
        {
            var __slot = 10;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, Layout == null ? IntPtr.Zero : Layout.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 11 writes a flag into __result0, which starts as false and is returned once the
        /// HRESULT has been checked.
        /// </summary>
        public override bool GetPageStructureOutOfDate()
        {
            bool __result0 = default(bool);
            var __slot = 11;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref __result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        /// <summary>
        /// Slot 12; the parent document is wrapped through IFRDocument.__CreateInstance and cast to
        /// FRDocument, or null on a zero pointer.
        /// </summary>
        public override FREngine.FRDocument GetDocument()
        {
            FREngine.FRDocument __result0 = default(FREngine.FRDocument);
            var __slot = 12;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            IntPtr __result0Instance = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__result0Instance));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result0Instance == IntPtr.Zero ? null : (FREngine.FRDocument) FREngine.IFRDocument.__CreateInstance(__result0Instance, false);
            return __result0;
        }

        /// <summary>
        /// Slot 13; same out-slot and null-on-zero pattern as the other getters.
        /// </summary>
        public override FREngine.IPlainText GetPlainText()
        {
            FREngine.IPlainText __result0 = default(FREngine.IPlainText);
            var __slot = 13;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            IntPtr __result0Instance = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__result0Instance));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result0Instance == IntPtr.Zero ? null : FREngine.IPlainText.__CreateInstance(__result0Instance, false);
            return __result0;
        }
        /// <summary>
        /// Slot 14. __result0 starts as an empty string and is passed by ref, so the returned text
        /// is whatever the delegate's string marshalling writes back after a successful call.
        /// </summary>
        public override string GetSourceImagePath()
        {
            string __result0 = "";
            var __slot = 14;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance + __PointerAdjustment, ref __result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        /// <summary>
        /// Slot 15 runs the combined step in one native call. Omitting PageProcessingParams sends a
        /// zero pointer, and how that is treated is left to the native side.
        /// </summary>
        public override void PreprocessAnalyzeRecognize(FREngine.PageProcessingParams PageProcessingParams = null)
        {
            var __slot = 15;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, PageProcessingParams == null ? IntPtr.Zero : PageProcessingParams.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 16. Each of the three optional parameter objects is mapped to a zero pointer on its
        /// own, so any combination of them may be omitted.
        /// </summary>
        public override void Preprocess(FREngine.PagePreprocessingParams PreprocessingParams = null, FREngine.ObjectsExtractionParams ExtractionParams = null, FREngine.RecognizerParams RecognizerParams = null)
        {
            var __slot = 16;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, PreprocessingParams == null ? IntPtr.Zero : PreprocessingParams.__Instance, ExtractionParams == null ? IntPtr.Zero : ExtractionParams.__Instance, RecognizerParams == null ? IntPtr.Zero : RecognizerParams.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 17 takes the two optional inputs first and the out slot last. The orientation
        /// wrapper is null if the native side wrote zero.
        /// </summary>
        public override FREngine.ITextOrientation DetectOrientation(FREngine.ObjectsExtractionParams ExtractionParams = null, FREngine.RecognizerParams RecognizerParams = null)
        {
            FREngine.ITextOrientation __result0 = default(FREngine.ITextOrientation);
            var __slot = 17;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            IntPtr __result0Instance = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, ExtractionParams == null ? IntPtr.Zero : ExtractionParams.__Instance, RecognizerParams == null ? IntPtr.Zero : RecognizerParams.__Instance, new IntPtr(&__result0Instance));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result0Instance == IntPtr.Zero ? null : FREngine.ITextOrientation.__CreateInstance(__result0Instance, false);
            return __result0;
        }

        /// <summary>
        /// Slot 18. MinResolution and MaxResolution go by value with no check here; the detected
        /// value is written through &amp;__result1, a stack int that starts at 0, and returned
        /// after the HRESULT check.
        /// </summary>
        public override int DetectResolution(FREngine.ObjectsExtractionParams ExtractionParams, int MinResolution, int MaxResolution)
        {
            var __slot = 18;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            int __result1 = default(int);
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_int_int_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_int_int_intPtr)))(__Instance + __PointerAdjustment, ExtractionParams == null ? IntPtr.Zero : ExtractionParams.__Instance, MinResolution, MaxResolution, &__result1);
            Marshal.ThrowExceptionForHR(__ret);
            return __result1;
        }

        /// <summary>
        /// Slot 19. All three ref arguments are in-out: their current values are visible to the
        /// native function, and whatever it writes replaces them, because the pinned addresses are
        /// passed rather than copies.
        /// </summary>
        public override void FindPageSplitPosition(FREngine.ObjectsExtractionParams ExtractionParams, FREngine.ITextOrientation TextOrientation, ref FREngine.PageSplitDirectionEnum SplitDirection, ref int StartSplitPosition, ref int EndSplitPosition)
        {
            // fixed pins each ref target so the garbage collector cannot move it while native code
            // holds the address. The pins end as each block exits, which also happens when
            // ThrowExceptionForHR throws.
            fixed (FREngine.PageSplitDirectionEnum* __pSplitDirection0 = &SplitDirection)
            {
                var __slot = 19;
                var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
                fixed (int* __pStartSplitPosition1 = &StartSplitPosition)
                {
                    fixed (int* __pEndSplitPosition2 = &EndSplitPosition)
                    {
                        var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr_FREngine_PageSplitDirectionEnumPtr_intPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_FREngine_PageSplitDirectionEnumPtr_intPtr_intPtr)))(__Instance + __PointerAdjustment, ExtractionParams == null ? IntPtr.Zero : ExtractionParams.__Instance, TextOrientation == null ? IntPtr.Zero : TextOrientation.__Instance, __pSplitDirection0, __pStartSplitPosition1, __pEndSplitPosition2);
                        Marshal.ThrowExceptionForHR(__ret);
                    }
                }
            }
        }

        /// <summary>
        /// Slot 20. Same three-optional-pointer shape as Preprocess but with PageAnalysisParams
        /// first.
        /// </summary>
        public override void Analyze(FREngine.PageAnalysisParams AnalysisParams = null, FREngine.ObjectsExtractionParams ExtractionParams = null, FREngine.RecognizerParams RecognizerParams = null)
        {
            var __slot = 20;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, AnalysisParams == null ? IntPtr.Zero : AnalysisParams.__Instance, ExtractionParams == null ? IntPtr.Zero : ExtractionParams.__Instance, RecognizerParams == null ? IntPtr.Zero : RecognizerParams.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 21; both parameter objects are optional and each becomes a zero pointer when null.
        /// </summary>
        public override void ExtractBarcodes(FREngine.BarcodeParams BarcodeParams = null, FREngine.ObjectsExtractionParams ExtractionParams = null)
        {
            var __slot = 21;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, BarcodeParams == null ? IntPtr.Zero : BarcodeParams.__Instance, ExtractionParams == null ? IntPtr.Zero : ExtractionParams.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 22. The region pointer comes first and, unlike the three parameter objects after
        /// it, has no default, though a null region is still sent as a zero pointer.
        /// </summary>
        public override void AnalyzeRegion(FREngine.IRegion Region, FREngine.PageAnalysisParams AnalysisParams = null, FREngine.ObjectsExtractionParams ExtractionParams = null, FREngine.RecognizerParams RecognizerParams = null)
        {
            var __slot = 22;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, Region == null ? IntPtr.Zero : Region.__Instance, AnalysisParams == null ? IntPtr.Zero : AnalysisParams.__Instance, ExtractionParams == null ? IntPtr.Zero : ExtractionParams.__Instance, RecognizerParams == null ? IntPtr.Zero : RecognizerParams.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 23. BlockIndex is passed by value with no range check in managed code; an index the
        /// native side rejects comes back as a failure code and is thrown.
        /// </summary>
        public override void AnalyzeTable(int BlockIndex, FREngine.PageAnalysisParams AnalysisParams = null, FREngine.ObjectsExtractionParams ExtractionParams = null, FREngine.RecognizerParams RecognizerParams = null)
        {
            var __slot = 23;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_int_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_int_IntPtr_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, BlockIndex, AnalysisParams == null ? IntPtr.Zero : AnalysisParams.__Instance, ExtractionParams == null ? IntPtr.Zero : ExtractionParams.__Instance, RecognizerParams == null ? IntPtr.Zero : RecognizerParams.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 24; recognition settings travel as SynthesisParamsForPage plus optional extraction
        /// parameters.
        /// </summary>
        public override void Recognize(FREngine.SynthesisParamsForPage SynthesisParamsForPage = null, FREngine.ObjectsExtractionParams ExtractionParams = null)
        {
            var __slot = 24;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, SynthesisParamsForPage == null ? IntPtr.Zero : SynthesisParamsForPage.__Instance, ExtractionParams == null ? IntPtr.Zero : ExtractionParams.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 25. BlockIndices is a native int collection passed as its pointer, followed by the
        /// same two optional objects Recognize takes.
        /// </summary>
        public override void RecognizeBlocks(FREngine.IIntsCollection BlockIndices, FREngine.SynthesisParamsForPage SynthesisParamsForPage = null, FREngine.ObjectsExtractionParams ExtractionParams = null)
        {
            var __slot = 25;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, BlockIndices == null ? IntPtr.Zero : BlockIndices.__Instance, SynthesisParamsForPage == null ? IntPtr.Zero : SynthesisParamsForPage.__Instance, ExtractionParams == null ? IntPtr.Zero : ExtractionParams.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 26, a single optional pointer of the document-level SynthesisParamsForDocument
        /// type.
        /// </summary>
        public override void Synthesize(FREngine.SynthesisParamsForDocument SynthesisParamsForDocument = null)
        {
            var __slot = 26;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, SynthesisParamsForDocument == null ? IntPtr.Zero : SynthesisParamsForDocument.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 28, the one right after Export's 27. IsSaveRequired goes in by value and the native
        /// result comes back through __result0, which starts as false.
        /// </summary>
        public override bool Flush(bool IsSaveRequired)
        {
            bool __result0 = default(bool);
            var __slot = 28;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_bool_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_bool_boolPtr)))(__Instance + __PointerAdjustment, IsSaveRequired, ref __result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        /// <summary>
        /// Slot 29 reads the flag that PutUndoSupport (slot 30) sets.
        /// </summary>
        public override bool GetUndoSupport()
        {
            bool __result0 = default(bool);
            var __slot = 29;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref __result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        /// <summary>
        /// Slot 30 writes the flag; a refusal from the native side arrives as a failing HRESULT and
        /// is thrown.
        /// </summary>
        public override void PutUndoSupport(bool Value)
        {
            var __slot = 30;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 31 takes no arguments beyond the page pointer. Whether undo is possible can be read
        /// first from GetCanUndo (slot 33); a refused call throws.
        /// </summary>
        public override void Undo()
        {
            var __slot = 31;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr)))(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 32, the counterpart of Undo, paired with GetCanRedo (slot 34).
        /// </summary>
        public override void Redo()
        {
            var __slot = 32;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr)))(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 33; the flag starts as false and is overwritten by the native call.
        /// </summary>
        public override bool GetCanUndo()
        {
            bool __result0 = default(bool);
            var __slot = 33;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref __result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        /// <summary>
        /// Slot 34; same shape as GetCanUndo.
        /// </summary>
        public override bool GetCanRedo()
        {
            bool __result0 = default(bool);
            var __slot = 34;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref __result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        /// <summary>
        /// Slot 36. The region pointer goes in and the card pointer comes out through the out slot,
        /// wrapped with IBusinessCard.__CreateInstance or null on zero. SynthesizeBusinessCardEx at
        /// slot 46 is the variant with a parameter object.
        /// </summary>
        public override FREngine.IBusinessCard SynthesizeBusinessCard(FREngine.IRegion Region)
        {
            FREngine.IBusinessCard __result0 = default(FREngine.IBusinessCard);
            var __slot = 36;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            IntPtr __result0Instance = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, Region == null ? IntPtr.Zero : Region.__Instance, new IntPtr(&__result0Instance));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result0Instance == IntPtr.Zero ? null : FREngine.IBusinessCard.__CreateInstance(__result0Instance, false);
            return __result0;
        }

        /// <summary>
        /// Slot 37; the collection wrapper is null when the native side writes a zero pointer.
        /// </summary>
        public override FREngine.IBusinessCards GetBusinessCards()
        {
            FREngine.IBusinessCards __result0 = default(FREngine.IBusinessCards);
            var __slot = 37;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            IntPtr __result0Instance = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__result0Instance));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result0Instance == IntPtr.Zero ? null : FREngine.IBusinessCards.__CreateInstance(__result0Instance, false);
            return __result0;
        }
        /// <summary>
        /// Slot 38; same ref-string pattern as GetSourceImagePath, starting from an empty string.
        /// </summary>
        public override string GetBasicLanguage()
        {
            string __result0 = "";
            var __slot = 38;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance + __PointerAdjustment, ref __result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        /// <summary>
        /// Slot 39; the collection is wrapped or returned as null.
        /// </summary>
        public override FREngine.IDetectedLanguages GetDetectedLanguages()
        {
            FREngine.IDetectedLanguages __result0 = default(FREngine.IDetectedLanguages);
            var __slot = 39;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            IntPtr __result0Instance = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__result0Instance));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result0Instance == IntPtr.Zero ? null : FREngine.IDetectedLanguages.__CreateInstance(__result0Instance, false);
            return __result0;
        }

        /// <summary>
        /// Slot 40, a single optional extraction parameter object.
        /// </summary>
        public override void LearnCheckmarks(FREngine.ObjectsExtractionParams ExtractionParams = null)
        {
            var __slot = 40;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, ExtractionParams == null ? IntPtr.Zero : ExtractionParams.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 41. Three optional inputs go first and the result flag comes last, starting as
        /// false until the native call writes it.
        /// </summary>
        public override bool IsEmpty(FREngine.ObjectsExtractionParams ExtractionParams = null, FREngine.RecognizerParams RecognizerParams = null, FREngine.EmptyPageDetectionParams EmptyPageDetectionParams = null)
        {
            bool __result0 = default(bool);
            var __slot = 41;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ExtractionParams == null ? IntPtr.Zero : ExtractionParams.__Instance, RecognizerParams == null ? IntPtr.Zero : RecognizerParams.__Instance, EmptyPageDetectionParams == null ? IntPtr.Zero : EmptyPageDetectionParams.__Instance, ref __result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        /// <summary>
        /// Slot 42. The word is marshalled as a string by the delegate type, and Weight defaults to
        /// 100 when not given; unchecked((int) 100) is simply 100.
        /// </summary>
        public override void AddWordToCacheDictionary(FREngine.RecognizerParams @params, string Word, int Weight = unchecked((int) 100))
        {
            var __slot = 42;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_charPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_charPtr_int)))(__Instance + __PointerAdjustment, @params == null ? IntPtr.Zero : @params.__Instance, Word, Weight);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 43. Words and Weights are native collections passed as pointers, and omitting
        /// Weights sends a zero pointer for the native side to handle.
        /// </summary>
        public override void AddWordsToCacheDictionary(FREngine.RecognizerParams @params, FREngine.IStringsCollection Words, FREngine.IIntsCollection Weights = null)
        {
            var __slot = 43;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, @params == null ? IntPtr.Zero : @params.__Instance, Words == null ? IntPtr.Zero : Words.__Instance, Weights == null ? IntPtr.Zero : Weights.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 44 takes only the RecognizerParams pointer, the same kind of first argument both
        /// Add methods take.
        /// </summary>
        public override void CleanCacheDictionary(FREngine.RecognizerParams @params)
        {
            var __slot = 44;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, @params == null ? IntPtr.Zero : @params.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 45. The optional processing parameters go in and the result wrapper comes out, null
        /// on a zero pointer.
        /// </summary>
        public override FREngine.IMrzData ExtractMrz(FREngine.MrzProcessingParams MrzProcessingParams = null)
        {
            FREngine.IMrzData __result0 = default(FREngine.IMrzData);
            var __slot = 45;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            IntPtr __result0Instance = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, MrzProcessingParams == null ? IntPtr.Zero : MrzProcessingParams.__Instance, new IntPtr(&__result0Instance));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result0Instance == IntPtr.Zero ? null : FREngine.IMrzData.__CreateInstance(__result0Instance, false);
            return __result0;
        }

        /// <summary>
        /// Slot 46. Like SynthesizeBusinessCard but with BusinessCardSynthesisParams between the
        /// region and the out slot; a null Params is sent as a zero pointer.
        /// </summary>
        public override FREngine.IBusinessCard SynthesizeBusinessCardEx(FREngine.IRegion Region, FREngine.BusinessCardSynthesisParams Params)
        {
            FREngine.IBusinessCard __result0 = default(FREngine.IBusinessCard);
            var __slot = 46;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            IntPtr __result0Instance = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, Region == null ? IntPtr.Zero : Region.__Instance, Params == null ? IntPtr.Zero : Params.__Instance, new IntPtr(&__result0Instance));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result0Instance == IntPtr.Zero ? null : FREngine.IBusinessCard.__CreateInstance(__result0Instance, false);
            return __result0;
        }

        /// <summary>
        /// Slot 47 writes an int through the address of a stack local that starts at 0.
        /// </summary>
        public override int GetSourceFilePageIndex()
        {
            var __slot = 47;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            int __result0 = default(int);
            var __ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        /// <summary>
        /// Slot 48; same flag pattern as the other bool getters.
        /// </summary>
        public override bool GetSourceHasDigitalSignature()
        {
            bool __result0 = default(bool);
            var __slot = 48;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref __result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        /// <summary>
        /// Slot 1 returns the native reference count rather than an HRESULT, so there is no
        /// exception check. Each call must be balanced by a Release.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = 1;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        /// <summary>
        /// Slot 35, between GetCanRedo (34) and SynthesizeBusinessCard (36) in the native table.
        /// </summary>
        public override void Update()
        {
            var __slot = 35;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr)))(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 2 returns the remaining reference count, again without an HRESULT check.
        /// Dispose(bool) calls it once per wrapper.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = 2;
            var __ptr = (void*)((void**) __OriginalVTables[0])[__slot];
            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        /// <summary>
        /// Suppressing finalization after an explicit dispose stops the finalizer from running
        /// Dispose(false) later and calling Release a second time.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Both the explicit and the finalizer path do the same teardown here. The disposing flag
        /// is only forwarded to the base, so the order below applies on both paths.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            // The provider goes first because it was built on the container disposed next.
            _eventProvider?.Dispose();
            _connectionPointContainer?.Dispose();

            // The native reference is dropped only after the event objects built on it are gone.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose() suppresses finalization.
        /// </summary>
        ~IFRPageInternal()
        {
            Dispose(disposing: false);
        }

        /// <summary>
        /// Each accessor views _eventProvider through its DIFRPageEvents_Event interface and adds
        /// or removes the handler there. No handler state is kept in this class, so the provider
        /// alone connects handlers to the native page.
        /// </summary>
        public override event FREngine.DIFRPageEvents_OnProgressEventHandler OnProgress { add{DIFRPageEvents_Event events = _eventProvider; events.OnProgress += value;} remove{DIFRPageEvents_Event events = _eventProvider; events.OnProgress -= value;} }
        public override event FREngine.DIFRPageEvents_OnWarningEventHandler OnWarning { add{DIFRPageEvents_Event events = _eventProvider; events.OnWarning += value;} remove{DIFRPageEvents_Event events = _eventProvider; events.OnWarning -= value;} }
        public override event FREngine.DIFRPageEvents_OnRegionProcessedEventHandler OnRegionProcessed { add{DIFRPageEvents_Event events = _eventProvider; events.OnRegionProcessed += value;} remove{DIFRPageEvents_Event events = _eventProvider; events.OnRegionProcessed -= value;} }
        public override event FREngine.DIFRPageEvents_OnPageProcessedEventHandler OnPageProcessed { add{DIFRPageEvents_Event events = _eventProvider; events.OnPageProcessed += value;} remove{DIFRPageEvents_Event events = _eventProvider; events.OnPageProcessed -= value;} }

        /// <summary>
        /// Calls slot 0, the COM QueryInterface position, with the fixed interface identifier below
        /// and the address of an out pointer. A failing code throws and aborts the constructor that
        /// called this.
        /// </summary>
        private unsafe void InitConnectionPointContainer()
        {
            var __slot = 0;
            var __ptr = (void*) (((void**) __OriginalVTables[0])[__slot]);
            IntPtr ret__ = default(IntPtr);

            var __ret = ((Delegates.Func_int_IntPtr_Guid_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_Guid_IntPtr)))(__Instance + __PointerAdjustment, new System.Guid("B196B284-BAB4-101A-B69C-00AA00341D07"), new IntPtr(&ret__));
            Marshal.ThrowExceptionForHR(__ret);
            // A zero pointer on success leaves the container null, and the constructor then hands
            // that null to the event provider.
            _connectionPointContainer = (ret__ == IntPtr.Zero) ? null : ConnectionPointContainerWrapper.__CreateInstance(ret__, false);
        }
    }
}
